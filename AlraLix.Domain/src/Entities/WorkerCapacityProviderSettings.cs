/*
 * Per-provider provisioning switch and priority, with when and by whom it was last changed;
 * Provider is the only identifying field.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class WorkerCapacityProviderSettings
{
    public WorkerProvider Provider { get; set; }
    public bool ProvisioningEnabled { get; set; }
    public int Priority { get; set; }
    public DateTime UpdatedAt { get; set; }
    public Guid? UpdatedByUserId { get; set; }
}
