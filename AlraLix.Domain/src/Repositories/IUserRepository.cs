/*
 * User store with lookups by id, email, normalized email and username, and existence checks for
 * uniqueness. It provides several listings scoped by organization, by an acting user or by
 * directory visibility, plus candidate lists for sharing and annotation assignment.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IUserRepository
{
    Task<User?> GetByIdAsync(Guid id, CancellationToken cancellationToken = default);
    Task<User?> GetByEmailAsync(string email, CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike GetByEmailAsync, this expects a string the caller has already normalized.
    /// </summary>
    Task<User?> GetByNormalizedEmailAsync(string normalizedEmail, CancellationToken cancellationToken = default);
    Task<User?> GetByUsernameAsync(string username, CancellationToken cancellationToken = default);
    Task AddAsync(User user, CancellationToken cancellationToken = default);
    Task UpdateAsync(User user, CancellationToken cancellationToken = default);
    /// <summary>
    /// excludeUserId lets the check ignore one user, such as the record being edited, so the user's
    /// own email does not count against itself.
    /// </summary>
    Task<bool> ExistsByEmailAsync(string email, Guid? excludeUserId = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// Same exclusion rule as ExistsByEmailAsync, applied to usernames.
    /// </summary>
    Task<bool> ExistsByUsernameAsync(string username, Guid? excludeUserId = null, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<User>> ListAsync(
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<User>> ListPendingRegistrationRequestsAsync(
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// includeUserId is optional and goes together with the organization id filter.
    /// </summary>
    Task<IReadOnlyList<User>> ListByOrganizationIdsAsync(
        IReadOnlyCollection<Guid> organizationIds,
        Guid? includeUserId = null,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// search, sortBy and sortDesc have no defaults, so callers must pass them even when null.
    /// </summary>
    Task<IReadOnlyList<User>> ListForUserAsync(
        Guid actingUserId,
        bool onlyKnown,
        string? search,
        string? sortBy,
        bool sortDesc,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// offset and limit are required ints here, unlike the nullable paging of the other listings,
    /// and rows come back as UserDirectoryCandidate.
    /// </summary>
    Task<IReadOnlyList<UserDirectoryCandidate>> ListForDirectoryAsync(
        IReadOnlyCollection<Guid> organizationIds,
        Guid includeUserId,
        bool includeAllUsers,
        string? search,
        string? sortBy,
        bool sortDesc,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the same scoping arguments as ListForDirectoryAsync, so a single fetch can apply the
    /// same visibility as the listing.
    /// </summary>
    Task<User?> GetForDirectoryAsync(
        Guid userId,
        IReadOnlyCollection<Guid> organizationIds,
        Guid includeUserId,
        bool includeAllUsers,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// limit is required and there is no offset, so this yields only a first page.
    /// </summary>
    Task<IReadOnlyList<SharedClusterTargetCandidate>> ListSharedClusterTargetCandidatesAsync(
        Guid organizationId,
        string? search,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// OwnerType is fully qualified because this file does not import the Enums namespace.
    /// </summary>
    Task<IReadOnlyList<User>> ListAnnotationAssigneeCandidatesAsync(
        AlraLix.Domain.Enums.OwnerType ownerType,
        Guid ownerId,
        Guid clusterId,
        CancellationToken cancellationToken = default);
}
