namespace AlraLix.Domain.Enums;

/// <summary>
/// Unmet capacity demand states; Pending (0) is the default value.
/// </summary>
public enum UnmetCapacityDemandStatus
{
    Pending = 0,
    Provisioning = 1,
    Resolved = 2,
    Expired = 3,
    Failed = 4,
    Cancelled = 5,
}
