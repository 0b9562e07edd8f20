namespace AlraLix.Domain.Enums;

/// <summary>
/// The publication lifecycle of a Dispatch Outbox item.
/// </summary>
public enum DispatchOutboxStatus
{
    /// <summary>
    /// The item is waiting for its first or next publication attempt.
    /// </summary>
    Pending = 0,

    /// <summary>
    /// The RabbitMQ broker has confirmed publication of the item.
    /// </summary>
    Published = 1,

    /// <summary>
    /// The item exhausted its retry budget and must be retried explicitly.
    /// </summary>
    Failed = 2
}

/// <summary>
/// The durable payload family retained by a Dispatch Outbox item.
/// </summary>
public enum DispatchOutboxEventType
{
    /// <summary>
    /// A dispatch assignment that lacks a freshly rendered scene and requires the worker to synthesize one.
    /// </summary>
    Assignment = 0,

    /// <summary>
    /// A worker administration command.
    /// </summary>
    WorkerControl = 1,

    /// <summary>
    /// A ready dispatch that has already been bundled and carries its scene payload.
    /// </summary>
    JobReady = 2
}
