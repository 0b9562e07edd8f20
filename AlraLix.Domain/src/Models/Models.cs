/*
 * Plain data shapes for an organization roster and for storage totals. A roster query carries a
 * search string, a kind filter, an optional group, a sort and an offset/limit window. A page
 * returns the matching entries with overall, member and pending-invitation counts. An entry covers
 * either a member or an invitation and lists its groups, while a separate aggregate holds
 * per-owner byte and file counts.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

public sealed class OrganizationRosterGroupProjection
{
    public Guid GroupId { get; init; }
    public string Name { get; init; } = string.Empty;
    public long PermissionVersion { get; init; }
}

/// <summary>
/// Kind tells members from invitations; the member and invitation fields are nullable, so an entry
/// can fill one set and leave the other unset.
/// </summary>
public sealed class OrganizationRosterEntryProjection
{
    public string EntryId { get; init; } = string.Empty;
    public OrganizationRosterEntryKind Kind { get; init; }
    public Guid OrganizationId { get; init; }
    public Guid? UserId { get; init; }
    public Guid? InvitationId { get; init; }
    public string? Username { get; init; }
    public string Email { get; init; } = string.Empty;
    public string? DisplayName { get; init; }
    public Role? Role { get; init; }
    /// <summary>
    /// The only settable property, so groups can be attached after construction; it starts as an
    /// empty array rather than null.
    /// </summary>
    public IReadOnlyList<OrganizationRosterGroupProjection> Groups { get; set; } = Array.Empty<OrganizationRosterGroupProjection>();
    public bool IsActive { get; init; }
    public bool IsOwner { get; init; }
    public DateTime CreatedAtUtc { get; init; }
    public DateTime? ExpiresAtUtc { get; init; }
    public OrgInvitationLifecycleState? LifecycleState { get; init; }
    public OrgInvitationDeliveryState? DeliveryState { get; init; }
    public DateTime? LastDeliveryAttemptAtUtc { get; init; }
    public string? DeliveryFailureCode { get; init; }
    public int? GroupRevisionNumber { get; init; }
    public long ConcurrencyVersion { get; init; }
    public string? ProfilePictureBucket { get; init; }
    public string? ProfilePictureObjectKey { get; init; }
    public string? ProfilePictureContentType { get; init; }
    public long? ProfilePictureSizeBytes { get; init; }
    public DateTime? ProfilePictureUpdatedAtUtc { get; init; }
}

/// <summary>
/// No range checks are made here, so zero or negative Offset and Limit pass through as given.
/// </summary>
public sealed record OrganizationRosterQuery(
    Guid OrganizationId,
    string Search,
    OrganizationRosterEntryKindFilter Kind,
    Guid? GroupId,
    OrganizationRosterSort Sort,
    int Offset,
    int Limit);

/// <summary>
/// Items holds only the current window, so its length can be below Total.
/// </summary>
public sealed record OrganizationRosterPage(
    IReadOnlyList<OrganizationRosterEntryProjection> Items,
    int Offset,
    int Limit,
    int Total,
    int MemberTotal,
    int PendingInvitationTotal);

/// <summary>
/// Bytes and file counts are split between documents and bundles; a combined figure must be summed.
/// </summary>
public sealed class OwnerStorageUsageAggregate
{
    public OwnerType OwnerType { get; init; }
    public Guid OwnerId { get; init; }
    public long DocumentUsageBytes { get; init; }
    public long BundleUsageBytes { get; init; }
    public int DocumentFileCount { get; init; }
    public int BundleFileCount { get; init; }
}
