/*
 * Queues one control command for a worker, with optional job, attempt, lease and pool ids and a
 * login token string. Payload and result strings are each tagged with a content type, alongside a
 * reason and an optional creating user. Timestamps track availability, expiry, delivery,
 * completion and failure, while DeliveryAttempts and LastError record repeated delivery.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class WorkerRuntimeCommand
{
    public Guid Id { get; set; }
    public Guid WorkerId { get; set; }
    public Worker Worker { get; set; } = null!;
    public WorkerRuntimeCommandStatus Status { get; set; }
    public string ControlType { get; set; } = string.Empty;
    public Guid? JobId { get; set; }
    public Guid? AttemptId { get; set; }
    public Guid? LeaseId { get; set; }
    public Guid? PoolId { get; set; }
    public string ProtectedLoginToken { get; set; } = string.Empty;
    public string? ProtectedPayload { get; set; }
    public string? PayloadContentType { get; set; }
    public string? ProtectedResult { get; set; }
    public string? ResultContentType { get; set; }
    public int? ResultSizeBytes { get; set; }
    public DateTime? ResultCompletedAtUtc { get; set; }
    public string Reason { get; set; } = string.Empty;
    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    /// <summary>
    /// AvailableAtUtc and ExpiresAtUtc are both required bounds, unlike the nullable delivery and
    /// outcome timestamps that follow.
    /// </summary>
    public DateTime AvailableAtUtc { get; set; }
    public DateTime ExpiresAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public DateTime? DeliveredAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? FailedAtUtc { get; set; }
    public int DeliveryAttempts { get; set; }
    public string? LastError { get; set; }
}
