/*
 * Declares the asynchronous persistence contracts for accounts, account foundation provisioning,
 * permission assignments and the permission audit trail, along with the two page records returned
 * by cursor-paged listings. Every method accepts an optional cancellation token. Account updates,
 * provisioning and assignment upserts each take an expected uint row version next to the data.
 * Most permission queries take the organization id as their first argument.
 */
using System.Collections.Immutable;
using AlraLix.Domain.IAM;
using AlraLix.Domain.Identity;

namespace AlraLix.Domain.Repositories;

public interface IAccountRepository
{
    /// <summary>
    /// The nullable Account? result means callers must handle a missing account.
    /// </summary>
    Task<Account?> GetByIdAsync(Guid accountId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Looks the account up by its organization id rather than its own id, and may return null.
    /// </summary>
    Task<Account?> GetByOrganizationIdForUpdateAsync(
        Guid organizationId,
        CancellationToken cancellationToken = default);

    Task AddAsync(Account account, CancellationToken cancellationToken = default);

    Task UpdateAsync(
        Account account,
        uint expectedRowVersion,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// Provisioning passes the account, organization, environment list, production environment and
/// production operator service account together in one call, along with the operational state and
/// row version the caller expects.
/// </summary>
public interface IAccountFoundationProvisioningRepository
{
    Task ProvisionAsync(
        Account account,
        Organization organization,
        IReadOnlyList<Identity.Environment> environments,
        Identity.Environment productionEnvironment,
        ServiceAccount productionOperatorAccount,
        OperationalState expectedOperationalState,
        uint expectedRowVersion,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// A page of subjects, where either cursor may be null.
/// </summary>
public readonly record struct PermissionSubjectsPage(
    ImmutableArray<PermissionSubject> Items,
    PermissionSubjectPageCursor? PreviousCursor,
    PermissionSubjectPageCursor? NextCursor);

public interface IPermissionAssignmentRepository
{
    Task<PermissionAssignment?> GetByIdAsync(
        Guid organizationId,
        Guid permissionAssignmentId,
        CancellationToken cancellationToken = default);

    Task<PermissionAssignment?> GetByIdForUpdateAsync(
        Guid organizationId,
        Guid permissionAssignmentId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionAssignment>> ListAllForOrganizationAsync(
        Guid organizationId,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionAssignment>> ListForResourceAsync(
        Guid organizationId,
        ResourceReference resource,
        CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PermissionAssignment>> ListActiveForResourceAsync(
        Guid organizationId,
        ResourceReference resource,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes one assignment with its expected row version and returns a PermissionAssignment,
    /// unlike the batch grant below.
    /// </summary>
    Task<PermissionAssignment> UpsertAsync(
        PermissionAssignment assignment,
        uint expectedRowVersion,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a batch of assignments with no organization id or row version parameters.
    /// </summary>
    Task ApplySubjectGrantAsync(
        ImmutableArray<PermissionAssignment> assignments,
        CancellationToken cancellationToken = default);

    Task<bool> HasScopedAdministratorAssignmentsAsync(
        Guid organizationId,
        Guid subjectAccessAccountId,
        Guid userId,
        Guid applicationClientId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a page size and both a previous and a next cursor, and the resource id is optional;
    /// the casing environment id is required here.
    /// </summary>
    Task<PermissionSubjectsPage> ListSubjectsAsync(
        Guid organizationId,
        Guid casingEnvironmentId,
        Guid subjectAccessAccountId,
        PermissionResourceType resourceType,
        Guid? resourceId,
        int pageSize,
        PermissionSubjectPageCursor? previousCursor,
        PermissionSubjectPageCursor? nextCursor,
        CancellationToken cancellationToken = default);

    Task<PermissionManagedPathRenameExecutionResult> RenameManagedPathTreeAsync(
        PermissionManagedPathRenameExecution execution,
        CancellationToken cancellationToken = default);
}

public readonly record struct PermissionAuditPage(
    ImmutableArray<PermissionAuditTrailEntry> Items,
    PermissionAuditPageCursor? PreviousCursor,
    PermissionAuditPageCursor? NextCursor);

public interface IPermissionAuditTrailRepository
{
    /// <summary>
    /// The casing environment id is nullable here, unlike in ListSubjectsAsync.
    /// </summary>
    Task<PermissionAuditPage> ListAsync(
        Guid organizationId,
        Guid? casingEnvironmentId,
        Guid subjectAccessAccountId,
        PermissionResourceType resourceType,
        Guid? resourceId,
        int pageSize,
        PermissionAuditPageCursor? previousCursor,
        PermissionAuditPageCursor? nextCursor,
        CancellationToken cancellationToken = default);
}
