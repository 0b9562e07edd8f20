/*
 * Sends one worker event; WorkerApiClient posts it as JSON and throws when the status is not a
 * success.
 */
namespace AlraLix.Worker.Services;

public interface IWorkerApiClient
{
    Task AppendWorkerEventAsync(
        Guid workerId,
        string level,
        string message,
        CancellationToken cancellationToken,
        string eventType,
        DateTime occurredAtUtc);
}
