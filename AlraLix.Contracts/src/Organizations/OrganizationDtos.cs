/*
 * Defines organization data: plain and directory views, memberships, invitations with their group
 * revisions, the combined roster of members and pending invitations, and branding. Requests that
 * change an invitation carry expected concurrency versions and an idempotency key. The roster and
 * invitation DTOs return the matching ConcurrencyVersion and AuthorizationStateConcurrencyVersion
 * values, which a later request sends back.
 */
using AlraLix.Contracts.Users;

namespace AlraLix.Contracts.Organizations;

public class OrganizationDto
{
    public Guid Id { get; set; }

    public string Name { get; set; } = string.Empty;

    public string? Description { get; set; }

    public DateTime? CreatedAt { get; set; }

    public DateTime? UpdatedAt { get; set; }
}

public class OrganizationDirectoryDto
{
    public Guid Id { get; set; }

    public string Name { get; set; } = string.Empty;

    public string? Description { get; set; }

    public bool HasAccess { get; set; }

    /// <summary>
    /// This is a separate flag from HasAccess, and this type does not tie the two together.
    /// </summary>
    public bool HasProtectedInformationAccess { get; set; }

    public DateTime? CreatedAt { get; set; }

    public DateTime? UpdatedAt { get; set; }
}

public class CreateOrganizationRequest
{
    public string Name { get; set; } = string.Empty;

    public string? Description { get; set; }
}

public class OrgMembershipDto
{
    public Guid UserId { get; set; }

    public Guid OrganizationId { get; set; }

    public OrganizationDto? Organization { get; set; }

    public OrgRole Role { get; set; }

    public DateTime JoinedAt { get; set; }

    public UserProfilePictureDto? ProfilePicture { get; set; }

    /// <summary>
    /// Defaults to true, so a membership built without setting it counts as a member.
    /// </summary>
    public bool IsMember { get; set; } = true;
}

/// <summary>
/// Assigns one capability at the scope given by ScopeType and ScopeId. ParentClusterId and
/// DocumentPath are optional.
/// </summary>
public sealed class OrganizationInitialPermissionAssignmentRequest
{
    public string CapabilityKey { get; set; } = string.Empty;

    public OrganizationPermissionAssignmentScopeType ScopeType { get; set; }

    public Guid ScopeId { get; set; }

    public Guid? ParentClusterId { get; set; }

    public string? DocumentPath { get; set; }

    public OrganizationPermissionAssignmentValue Value { get; set; }
}

public class AddMemberRequest
{
    public Guid UserId { get; set; }

    /// <summary>
    /// Nullable, so a member can be added without naming a role.
    /// </summary>
    public OrgRole? Role { get; set; }

    /// <summary>
    /// GroupIds and DirectAssignments start as empty arrays, so leaving them out sends no groups or
    /// assignments instead of null.
    /// </summary>
    public IReadOnlyCollection<Guid> GroupIds { get; set; } =
        Array.Empty<Guid>();

    public IReadOnlyCollection<
        OrganizationInitialPermissionAssignmentRequest
    > DirectAssignments { get; set; } = Array.Empty<
        OrganizationInitialPermissionAssignmentRequest
    >();
}

/// <summary>
/// Email and UserId are both nullable, and the type itself does not require either one.
/// </summary>
public class CreateOrganizationInvitationRequest
{
    public string? Email { get; set; }

    public Guid? UserId { get; set; }

    public OrgRole? Role { get; set; }

    public IReadOnlyCollection<Guid> GroupIds { get; set; } =
        Array.Empty<Guid>();

    public IReadOnlyCollection<
        OrganizationInitialPermissionAssignmentRequest
    > DirectAssignments { get; set; } = Array.Empty<
        OrganizationInitialPermissionAssignmentRequest
    >();

    /// <summary>
    /// Defaults to an empty string, not null.
    /// </summary>
    public string IdempotencyKey { get; set; } = string.Empty;
}

/// <summary>
/// Carries two expected versions along with the new group list. They match the invitation's
/// ConcurrencyVersion and the roster's AuthorizationStateConcurrencyVersion.
/// </summary>
public sealed class ReplaceOrganizationInvitationGroupsRequest
{
    public long ExpectedInvitationConcurrencyVersion { get; set; }

    public long ExpectedAuthorizationStateConcurrencyVersion { get; set; }

    public IReadOnlyCollection<Guid> GroupIds { get; set; } =
        Array.Empty<Guid>();

    public string IdempotencyKey { get; set; } = string.Empty;
}

/// <summary>
/// Used for invitation changes that carry only the invitation's version, without the authorization
/// state version.
/// </summary>
public sealed class VersionedOrganizationInvitationRequest
{
    public long ExpectedInvitationConcurrencyVersion { get; set; }

    public string IdempotencyKey { get; set; } = string.Empty;
}

public sealed class PreviewOrganizationInvitationRequest
{
    public string InviteToken { get; set; } = string.Empty;
}

/// <summary>
/// Apart from Available and Status, every detail is nullable and may be absent.
/// </summary>
public sealed class OrganizationInvitationPreviewDto
{
    public bool Available { get; set; }

    public Guid? OrganizationId { get; set; }

    public string? OrganizationName { get; set; }

    /// <summary>
    /// The target email appears here only in masked form.
    /// </summary>
    public string? MaskedTargetEmail { get; set; }

    public IReadOnlyList<string>? GroupNames { get; set; }

    public string Status { get; set; } = string.Empty;

    public DateTime? ExpiresAt { get; set; }
}

public sealed class OrganizationInvitationMutationResponse
{
    public OrganizationRosterEntryDto Entry { get; set; } = new();
}

public class AcceptOrganizationInvitationRequest
{
    public string InviteToken { get; set; } = string.Empty;
}

public class CreateOrganizationInvitationResponse
{
    public Guid InvitationId { get; set; }

    public Guid OrganizationId { get; set; }

    public OrganizationDto? Organization { get; set; }

    public string Email { get; set; } = string.Empty;

    public OrganizationRosterEntryDto Entry { get; set; } = new();

    public OrgRole Role { get; set; }

    public DateTime ExpiresAt { get; set; }

    public bool ExistingUser { get; set; }
}

public class OrganizationInvitationAcceptedResponse
{
    public Guid OrganizationId { get; set; }

    public OrganizationDto? Organization { get; set; }

    public Guid UserId { get; set; }

    public OrgRole Role { get; set; }

    public DateTime JoinedAt { get; set; }

    public bool AlreadyMember { get; set; }
}

public class OrganizationInvitationDto
{
    public Guid InvitationId { get; set; }

    public Guid OrganizationId { get; set; }

    public OrganizationDto? Organization { get; set; }

    public string OrganizationName { get; set; } = string.Empty;

    public OrgRole Role { get; set; }

    public OrganizationInvitationLifecycleState LifecycleState
    {
        get;
        set;
    }

    public OrganizationInvitationDeliveryState DeliveryState
    {
        get;
        set;
    }

    public IReadOnlyList<OrganizationInvitationGroupSummaryDto>? Groups
    {
        get;
        set;
    }

    /// <summary>
    /// ConcurrencyVersion is the value a caller sends back as ExpectedInvitationConcurrencyVersion.
    /// GroupRevisionNumber numbers the invitation's group revisions.
    /// </summary>
    public int GroupRevisionNumber { get; set; }

    public long ConcurrencyVersion { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime ExpiresAt { get; set; }
}

public sealed class OrganizationInvitationGroupSummaryDto
{
    public Guid GroupId { get; set; }

    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Each group summary carries its own PermissionVersion as a long.
    /// </summary>
    public long PermissionVersion { get; set; }
}

/// <summary>
/// One recorded group set for an invitation, with the authorizing user, a correlation id and an
/// authorization state version.
/// </summary>
public sealed class OrganizationInvitationGroupRevisionDto
{
    public Guid RevisionId { get; set; }

    public int RevisionNumber { get; set; }

    public DateTime CreatedAt { get; set; }

    public Guid AuthorizedByUserId { get; set; }

    public Guid CorrelationId { get; set; }

    public long AuthorizationStateConcurrencyVersion { get; set; }

    /// <summary>
    /// Starts as an empty array instead of null.
    /// </summary>
    public IReadOnlyList<OrganizationInvitationGroupSummaryDto> Groups
    {
        get;
        set;
    } = Array.Empty<OrganizationInvitationGroupSummaryDto>();
}

/// <summary>
/// Every flag defaults to false, so an entry reports an action as allowed only when the sender sets
/// it to true.
/// </summary>
public sealed class OrganizationRosterEntryActionsDto
{
    public bool CanRemoveMember { get; set; }

    public bool CanAddOwner { get; set; }

    public bool CanRemoveOwner { get; set; }

    public bool CanTransferOwnership { get; set; }

    public bool CanEditInvitationGroups { get; set; }

    public bool CanRevokeInvitation { get; set; }

    public bool CanRetryInvitationDelivery { get; set; }

    public bool CanReissueInvitation { get; set; }
}

/// <summary>
/// One roster row for either a member or a pending invitation, as given by Kind. UserId and
/// InvitationId are both nullable, so either one can be missing.
/// </summary>
public sealed class OrganizationRosterEntryDto
{
    public OrganizationRosterEntryKind Kind { get; set; }

    public string EntryId { get; set; } = string.Empty;

    public Guid OrganizationId { get; set; }

    public Guid? UserId { get; set; }

    public Guid? InvitationId { get; set; }

    public string? Username { get; set; }

    public string? DisplayName { get; set; }

    /// <summary>
    /// Email is non-nullable and defaults to an empty string, while Username and DisplayName may be
    /// null.
    /// </summary>
    public string Email { get; set; } = string.Empty;

    public OrgRole? Role { get; set; }

    public bool IsOwner { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime? ExpiresAt { get; set; }

    /// <summary>
    /// The invitation states, delivery details and group revision are all nullable, so a row can
    /// leave them empty.
    /// </summary>
    public OrganizationInvitationLifecycleState?
        InvitationLifecycleState { get; set; }

    public OrganizationInvitationDeliveryState?
        InvitationDeliveryState { get; set; }

    public DateTime? LastDeliveryAttemptAt { get; set; }

    public string? DeliveryFailureCode { get; set; }

    public int? GroupRevisionNumber { get; set; }

    public long ConcurrencyVersion { get; set; }

    public IReadOnlyList<OrganizationInvitationGroupSummaryDto>? Groups
    {
        get;
        set;
    }

    public UserProfilePictureDto? ProfilePicture { get; set; }

    /// <summary>
    /// Created with new(), so Actions is not null by default and all of its flags start false.
    /// </summary>
    public OrganizationRosterEntryActionsDto Actions { get; set; } = new();
}

public sealed class OrganizationRosterResponse
{
    /// <summary>
    /// Offset and Limit describe the page held in Items. Total, MemberTotal and
    /// PendingInvitationTotal are reported as separate counts.
    /// </summary>
    public int Offset { get; set; }

    public int Limit { get; set; }

    public int Total { get; set; }

    public int MemberTotal { get; set; }

    public int PendingInvitationTotal { get; set; }

    /// <summary>
    /// The value to send as ExpectedAuthorizationStateConcurrencyVersion when replacing an
    /// invitation's groups.
    /// </summary>
    public long AuthorizationStateConcurrencyVersion { get; set; }

    public IReadOnlyList<OrganizationRosterEntryDto>
        Items { get; set; } = Array.Empty<OrganizationRosterEntryDto>();
}

public class UpdateOrgMemberRoleRequest
{
    public OrgRole Role { get; set; }
}

/// <summary>
/// All three fields are nullable.
/// </summary>
public class UpdateOrgUserRequest
{
    public string? Username { get; set; }

    public string? Email { get; set; }

    public string? Password { get; set; }
}

/// <summary>
/// Colors are plain strings, and Logo and Banner are optional asset records.
/// </summary>
public class OrganizationBrandingDto
{
    public Guid OrganizationId { get; set; }

    public string? BrandName { get; set; }

    public string? Slogan { get; set; }

    public string? PrimaryColor { get; set; }

    public string? SecondaryColor { get; set; }

    public string? AccentColor { get; set; }

    public OrganizationBrandingAssetDto? Logo { get; set; }

    public OrganizationBrandingAssetDto? Banner { get; set; }

    public DateTime? CreatedAtUtc { get; set; }

    public DateTime? UpdatedAtUtc { get; set; }

    public Guid? CreatedByUserId { get; set; }

    public Guid? UpdatedByUserId { get; set; }
}
