/*
 * Contracts for granting a user shared access to a cluster and for showing what that access
 * amounts to. Create, update and revoke requests carry lists of grants, each tying a capability
 * key to a permission scope and value. Update and revoke requests carry the access concurrency
 * version the caller expects. Mutation responses and managed-access listings return the current
 * version. Discovery items combine organization and cluster display data with a provenance summary
 * and per-capability effective results.
 */
using AlraLix.Contracts.Permissions;
using AlraLix.Contracts.Users;
namespace AlraLix.Contracts.Spatial;

public sealed class SharedClusterAccessGrantDto
{
    /// <summary>
    /// CapabilityKey names the capability that this grant sets; ScopeType and ScopeId name what it
    /// applies to.
    /// </summary>
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionAssignmentScopeTypeDto ScopeType { get; set; }
    public Guid ScopeId { get; set; }
    /// <summary>
    /// ParentClusterId and DocumentPath are optional and narrow the grant further, for example to a
    /// path within a cluster.
    /// </summary>
    public Guid? ParentClusterId { get; set; }
    public string? DocumentPath { get; set; }
    public PermissionAssignmentValueDto Value { get; set; }
}

public sealed class CreateSharedClusterAccessRequest
{
    public Guid WorkflowId { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid ClusterId { get; set; }
    public Guid TargetUserId { get; set; }
    /// <summary>
    /// Starts as an empty list, so a request sent without grants deserializes with no entries
    /// rather than null.
    /// </summary>
    public List<SharedClusterAccessGrantDto> Grants { get; set; } = new();
}

public sealed class UpdateSharedClusterAccessRequest
{
    /// <summary>
    /// Holds the access version the caller last read; the mutation response and managed-access
    /// listing return the current value in AccessConcurrencyVersion.
    /// </summary>
    public long ExpectedAccessConcurrencyVersion { get; set; }
    public List<SharedClusterAccessGrantDto> Grants { get; set; } = new();
}

public sealed class RevokeSharedClusterAccessRequest
{
    public long ExpectedAccessConcurrencyVersion { get; set; }
    /// <summary>
    /// Optional free-text reason recorded with the revocation request.
    /// </summary>
    public string? Reason { get; set; }
}

public sealed class SharedClusterAccessMutationResponse
{
    public Guid WorkflowId { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid ClusterId { get; set; }
    public Guid TargetUserId { get; set; }
    public string Status { get; set; } = string.Empty;
    /// <summary>
    /// True when the mutation itself created the target user's membership rather than finding one
    /// already in place.
    /// </summary>
    public bool CreatedMembership { get; set; }
    public bool IsSharedAccess { get; set; }
    public bool IsSharedAccessGuest { get; set; }
    /// <summary>
    /// Contributions lists the grants now held under this shared access, in the same shape as the
    /// request grants.
    /// </summary>
    public List<SharedClusterAccessGrantDto> Contributions { get; set; } = new();
    public long AccessConcurrencyVersion { get; set; }
    /// <summary>
    /// PermissionVersion is a separate counter from AccessConcurrencyVersion and is returned
    /// alongside it.
    /// </summary>
    public long PermissionVersion { get; set; }
}

public sealed class ManagedSharedClusterAccessDto
{
    public Guid WorkflowId { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid ClusterId { get; set; }
    public Guid TargetUserId { get; set; }
    public string Status { get; set; } = string.Empty;
    public bool CreatedMembership { get; set; }
    public List<SharedClusterAccessGrantDto> Contributions { get; set; } = new();
    public long AccessConcurrencyVersion { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
}

public sealed class SharedClusterTargetDto
{
    public Guid TargetUserId { get; set; }
    public string Username { get; set; } = string.Empty;
    public string? DisplayName { get; set; }
    /// <summary>
    /// False when the target user is not a member of the owning organization.
    /// </summary>
    public bool IsOrganizationMember { get; set; }
    public UserProfilePictureDto? ProfilePicture { get; set; }
}

public sealed class SharedClusterDiscoveryItemDto
{
    public SharedClusterOrganizationDisplayDto Organization { get; set; } = new();
    public SharedClusterDisplayDto Cluster { get; set; } = new();
    public SharedClusterProvenanceSummaryDto Provenance { get; set; } = new();
    /// <summary>
    /// EffectiveCapabilities gives the resolved outcome per capability, while Provenance explains
    /// where the access comes from.
    /// </summary>
    public List<SharedClusterEffectiveCapabilityDto> EffectiveCapabilities { get; set; } = new();
}

public sealed class SharedClusterOrganizationDisplayDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
}

public sealed class SharedClusterDisplayDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string Color { get; set; } = string.Empty;
    public bool UseLightText { get; set; }
}

public sealed class SharedClusterProvenanceSummaryDto
{
    public bool IsSharedAccess { get; set; }
    public bool IsSharedAccessGuest { get; set; }
    /// <summary>
    /// Counts and source names of the active shared-resource grants behind the access; the legacy
    /// fields report the same for contributor compatibility.
    /// </summary>
    public int ActiveSharedResourceAccessCount { get; set; }
    public List<string> SharedResourceSources { get; set; } = new();
    public bool HasLegacyContributorCompatibility { get; set; }
    public int ActiveLegacyContributorCompatibilityCount { get; set; }
}

public sealed class SharedClusterEffectiveCapabilityDto
{
    public string CapabilityKey { get; set; } = string.Empty;
    public List<string> AllowedActions { get; set; } = new();
    /// <summary>
    /// FinalValue is the resolved assignment value; BlockedByEntitlement flags a capability that is
    /// set but held back by an entitlement, and AllowedActions lists what is permitted.
    /// </summary>
    public PermissionAssignmentValueDto FinalValue { get; set; }
    public bool BlockedByEntitlement { get; set; }
}
