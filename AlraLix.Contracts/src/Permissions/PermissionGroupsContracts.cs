/*
 * Holds the shapes returned when permission groups, their members and organization owners are read
 * or changed, plus the version counters those changes report. Group and member responses pair the
 * item with a PermissionMutationVersionsDto; the delete response pairs a flag with it instead.
 * PermissionMutationVersionsDto repeats the three counters of
 * OrganizationPermissionAdministrationStateDto and adds a CorrelationId.
 */
namespace AlraLix.Contracts.Permissions;

public sealed class PermissionGroupDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public string Name { get; set; } = string.Empty;

    public DateTime CreatedAtUtc { get; set; }

    public DateTime UpdatedAtUtc { get; set; }

    public Guid CreatedByUserId { get; set; }

    public Guid UpdatedByUserId { get; set; }

    public long PermissionVersion { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class PermissionGroupMemberDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public Guid GroupId { get; set; }

    public Guid UserId { get; set; }

    public DateTime AddedAtUtc { get; set; }

    public Guid AddedByUserId { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class OrganizationOwnerDto
{
    public Guid Id { get; set; }

    public Guid OrganizationId { get; set; }

    public Guid UserId { get; set; }

    public DateTime CreatedAtUtc { get; set; }

    /// <summary>
    /// Nullable here, unlike the creator and updater ids on PermissionGroupDto.
    /// </summary>
    public Guid? CreatedByUserId { get; set; }

    public long ConcurrencyVersion { get; set; }
}

public sealed class PermissionMutationVersionsDto
{
    public long PermissionVersion { get; set; }

    public long PolicyVersion { get; set; }

    public long AuthorizationStateConcurrencyVersion { get; set; }

    public Guid CorrelationId { get; set; }
}

public sealed class OrganizationPermissionAdministrationStateDto
{
    /// <summary>
    /// A free string that starts empty, with no set of modes defined in this type.
    /// </summary>
    public string PermissionMode { get; set; } = string.Empty;

    public long PermissionVersion { get; set; }

    public long PolicyVersion { get; set; }

    public long AuthorizationStateConcurrencyVersion { get; set; }
}

public sealed class PermissionGroupMutationResponse
{
    public PermissionGroupDto Group { get; set; } = new();

    public PermissionMutationVersionsDto Versions { get; set; } = new();
}

public sealed class PermissionGroupDeleteResponse
{
    /// <summary>
    /// A plain bool that is false unless set.
    /// </summary>
    public bool Deleted { get; set; }

    public PermissionMutationVersionsDto Versions { get; set; } = new();
}

public sealed class PermissionGroupMemberMutationResponse
{
    /// <summary>
    /// Nullable, unlike PermissionGroupMutationResponse.Group, which starts as a new DTO.
    /// </summary>
    public PermissionGroupMemberDto? Member { get; set; }

    public PermissionMutationVersionsDto Versions { get; set; } = new();
}
