/*
 * Stores organization invitations with their group revisions and history. Invitations are found by
 * token hash, by organization and id, or as the active one for an email or user, and listings
 * cover a user's active invitations, an organization's history and a roster page. Changes to one
 * invitation, such as appending a group revision, revoking, retrying delivery and reissuing, take
 * an expected concurrency version and return the resulting invitation. Expiry, supersession and
 * group removal instead work across many rows.
 */
namespace AlraLix.Domain.Repositories;

using AlraLix.Domain.Entities;
using AlraLix.Domain.Models;

public interface IOrgInvitationRepository
{
    /// <summary>
    /// Lookup uses a token hash, not a raw token.
    /// </summary>
    Task<OrgInvitation?> GetByTokenHashAsync(string tokenHash, CancellationToken cancellationToken = default);
    /// <summary>
    /// includeHistory defaults to false, so callers pass true to opt in.
    /// </summary>
    Task<OrgInvitation?> GetByIdAsync(
        Guid organizationId,
        Guid invitationId,
        bool includeHistory = false,
        CancellationToken cancellationToken = default);
    Task<OrgInvitation?> GetActiveByOrganizationAndEmailAsync(
        Guid organizationId,
        string invitedEmail,
        CancellationToken cancellationToken = default);
    Task<OrgInvitation?> GetActiveByOrganizationAndUserAsync(
        Guid organizationId,
        Guid invitedUserId,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes both a user id and an email, plus optional nullable offset and limit for paging.
    /// </summary>
    Task<IReadOnlyList<OrgInvitation>> ListActiveForUserAsync(
        Guid userId,
        string email,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);
    Task<IReadOnlyList<OrgInvitation>> ListHistoryAsync(
        Guid organizationId,
        int offset,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a query object and returns a page object instead of a plain list.
    /// </summary>
    Task<OrganizationRosterPage> ListRosterAsync(
        OrganizationRosterQuery query,
        CancellationToken cancellationToken = default);
    Task AddAsync(OrgInvitation invitation, CancellationToken cancellationToken = default);
    Task UpdateAsync(OrgInvitation invitation, CancellationToken cancellationToken = default);
    /// <summary>
    /// This is a separate completion method from UpdateAsync for an authorized acceptance.
    /// </summary>
    Task CompleteAuthorizedAcceptanceAsync(
        OrgInvitation invitation,
        CancellationToken cancellationToken = default);
    Task<OrgInvitation> AppendGroupRevisionAsync(
        Guid organizationId,
        Guid invitationId,
        long expectedConcurrencyVersion,
        OrgInvitationGroupRevision revision,
        CancellationToken cancellationToken = default);
    Task<OrgInvitation> RevokeAsync(
        Guid organizationId,
        Guid invitationId,
        long expectedConcurrencyVersion,
        DateTime revokedAtUtc,
        string reason,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes the current time and a batch limit, and returns the invitations it acted on.
    /// </summary>
    Task<IReadOnlyList<OrgInvitation>> ExpireDueAsync(
        DateTime nowUtc,
        int limit,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// normalizedEmail is nullable, so a target can be given by user id alone. Returns an int
    /// count.
    /// </summary>
    Task<int> SupersedeActiveTargetAsync(
        Guid organizationId,
        Guid userId,
        string? normalizedEmail,
        DateTime supersededAtUtc,
        string reason,
        CancellationToken cancellationToken = default);
    Task<int> CountPendingByGroupAsync(
        Guid organizationId,
        Guid groupId,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Besides the organization and group ids, this takes the authorizing user, policy version,
    /// authorization-state concurrency version, correlation id and time, and returns an int count.
    /// </summary>
    Task<int> RemoveGroupFromPendingRevisionsAsync(
        Guid organizationId,
        Guid groupId,
        Guid authorizedByUserId,
        long policyVersion,
        long authorizationStateConcurrencyVersion,
        Guid correlationId,
        DateTime authorizedAtUtc,
        CancellationToken cancellationToken = default);
    Task<OrgInvitation> RetryDeliveryAsync(
        Guid organizationId,
        Guid invitationId,
        long expectedConcurrencyVersion,
        DateTime availableAtUtc,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a new token hash, expiry, encryption key id, encrypted payload and attempt limit along
    /// with the expected concurrency version.
    /// </summary>
    Task<OrgInvitation> ReissueAsync(
        Guid organizationId,
        Guid invitationId,
        long expectedConcurrencyVersion,
        string tokenHash,
        DateTime expiresAtUtc,
        string encryptionKeyId,
        string encryptedPayload,
        int maxAttempts,
        DateTime createdAtUtc,
        CancellationToken cancellationToken = default);
}
