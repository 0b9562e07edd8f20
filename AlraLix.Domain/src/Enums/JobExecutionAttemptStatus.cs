namespace AlraLix.Domain.Enums;

/// <summary>
/// Identifies the durable outcome of one execution attempt.
/// </summary>
public enum JobExecutionAttemptStatus
{
    /// <summary>
    /// The service accepted the locator and reserved creation of the attempt.
    /// </summary>
    Reserved = 0,

    /// <summary>
    /// The attempt owns the current worker lease and its logical telemetry fence.
    /// </summary>
    Running = 1,

    /// <summary>
    /// The worker completed and committed the outputs claimed by the attempt.
    /// </summary>
    Succeeded = 2,

    /// <summary>
    /// The worker reported a terminal failure for the attempt.
    /// </summary>
    Failed = 3,

    /// <summary>
    /// The attempt's finite lease expired before it could accept another renewal.
    /// </summary>
    Expired = 4,

    /// <summary>
    /// The attempt observed a cancellation request before committing outputs.
    /// </summary>
    Cancelled = 5,

    /// <summary>
    /// The attempt failed an owner, scope, token, or stale-lease fence.
    /// </summary>
    Rejected = 6
}
