using System;

namespace AlraLix.Domain.Authorization;

/// <summary>Business-specific conflict when an idempotency key is reused for a different enqueue request.</summary>
public sealed class JobEnqueueIdempotencyConflictException : InvalidOperationException
{
    /// <summary>
    /// Stable code for callers to map this conflict, independent of the message text.
    /// </summary>
    public const string ErrorCode = "job_enqueue_idempotency_conflict";

    public JobEnqueueIdempotencyConflictException()
        : base("The Job idempotency key was already used for a different enqueue request.")
    {
    }
}
