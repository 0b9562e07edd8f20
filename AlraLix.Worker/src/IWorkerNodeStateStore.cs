/*
 * Loads and saves the node state; Program reads a null result as no saved state.
 */
namespace AlraLix.Worker.Services;

public interface IWorkerNodeStateStore
{
    Task<WorkerNodeState?> ReadAsync(CancellationToken cancellationToken = default);

    Task WriteAsync(WorkerNodeState state, CancellationToken cancellationToken = default);
}
