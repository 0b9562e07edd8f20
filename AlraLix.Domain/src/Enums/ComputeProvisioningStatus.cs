/*
 * Stages of compute provisioning, from Pending to Completed or Failed.
 */
namespace AlraLix.Domain.Enums;

public enum ComputeProvisioningStatus
{
    Pending = 0,
    Provisioning,
    WaitingForWorker,
    Fulfilled,
    Failed,
    ScaleDownRequested,
    Completed
}
