/*
 * Defines how Matrix user bindings are fetched for one user or a batch of users, and how they are
 * added or updated.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;

public interface IMatrixUserBindingRepository
{
    /// <summary>
    /// The nullable result allows for a user who has no binding.
    /// </summary>
    Task<MatrixUserBinding?> GetByUserIdAsync(Guid userId, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<MatrixUserBinding>> ListByUserIdsAsync(IReadOnlyCollection<Guid> userIds, CancellationToken cancellationToken = default);
    Task AddAsync(MatrixUserBinding binding, CancellationToken cancellationToken = default);
    Task UpdateAsync(MatrixUserBinding binding, CancellationToken cancellationToken = default);
}
