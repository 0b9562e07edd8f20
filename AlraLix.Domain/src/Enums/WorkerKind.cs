/*
 * Worker kinds: OnPrem (0) or CloudBurst (1).
 */
namespace AlraLix.Domain.Enums;

public enum WorkerKind
{
    OnPrem = 0,
    CloudBurst = 1,
}
