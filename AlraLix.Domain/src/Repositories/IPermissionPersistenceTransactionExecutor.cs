/*
 * Declares ways to run permission persistence work inside a transaction, in forms with and without
 * a result. Each form defaults to ReadCommitted isolation and hands the cancellation token to the
 * operation.
 */
using System.Data;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IPermissionPersistenceTransactionExecutor
{
    Task<T> ExecuteInTransactionAsync<T>(
        Func<CancellationToken, Task<T>> operation,
        IsolationLevel isolationLevel = IsolationLevel.ReadCommitted,
        CancellationToken cancellationToken = default);

    Task ExecuteInTransactionAsync(
        Func<CancellationToken, Task> operation,
        IsolationLevel isolationLevel = IsolationLevel.ReadCommitted,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Runs the operation alongside a change description and wraps the operation's result in
    /// PermissionChangeTransactionResult.
    /// </summary>
    Task<PermissionChangeTransactionResult<T>> ExecuteVersionedChangeAsync<T>(
        PermissionChangeTransaction change,
        Func<CancellationToken, Task<T>> operation,
        IsolationLevel isolationLevel = IsolationLevel.ReadCommitted,
        CancellationToken cancellationToken = default);
}
