/*
 * Data-transfer shapes for two production migrations, one for roles and one for unlimited
 * entitlements. Each has a request with a correlation Guid and an expected mapping id string. Each
 * also has a result that echoes the mapping id, source snapshot, correlation id and a replay flag,
 * and embeds an inventory class of counts. The entitlement migration also has a preview pairing
 * its inventory with validation issues and a CanApply flag; no role preview appears here.
 * Inventories report conflict counts and an IsComplete flag, but no code here derives IsComplete
 * from the other fields.
 */
using AlraLix.Contracts.Common;

namespace AlraLix.Contracts.Permissions;

/// <summary>
/// Counts are plain ints defaulting to zero, so an unpopulated inventory looks the same as one
/// describing a system with nothing in it.
/// </summary>
public sealed class ProductionRoleMigrationInventoryDto
{
    public int TotalOrganizationCount { get; set; }

    public int OwnerMembershipCount { get; set; }

    public int AdminMembershipCount { get; set; }

    public int ManagerMembershipCount { get; set; }

    public int ExplicitlySkippedRoleMembershipCount { get; set; }

    public int OrganizationTargetShareCount { get; set; }

    public int ViewerShareCount { get; set; }

    public int OrganizationWithoutProtectedOwnerCount { get; set; }

    /// <summary>
    /// Expected and ExistingMigration counts come in pairs for groups, group members and
    /// assignments; origins only have an existing count.
    /// </summary>
    public int ExpectedGroupCount { get; set; }

    public int ExistingMigrationGroupCount { get; set; }

    public int ExpectedGroupMemberCount { get; set; }

    public int ExistingMigrationGroupMemberCount { get; set; }

    public int ExpectedAssignmentCount { get; set; }

    public int ExistingMigrationAssignmentCount { get; set; }

    public int ExistingMigrationOriginCount { get; set; }

    public int ConflictCount { get; set; }

    public bool IsComplete { get; set; }
}

public sealed class ProductionRoleMigrationRequest
{
    public Guid CorrelationId { get; set; }

    /// <summary>
    /// Initialized so the property is never null on a new instance; the result's MappingId is a
    /// separate field set by the producer.
    /// </summary>
    public string ExpectedMappingId { get; set; } = string.Empty;
}

public sealed class ProductionRoleMigrationResultDto
{
    public string MappingId { get; set; } = string.Empty;

    public string SourceSnapshot { get; set; } = string.Empty;

    public Guid CorrelationId { get; set; }

    public bool IsReplay { get; set; }

    /// <summary>
    /// The four Created counts are independent ints; nothing here requires them to be zero when
    /// IsReplay is true.
    /// </summary>
    public int CreatedGroupCount { get; set; }

    public int CreatedGroupMemberCount { get; set; }

    public int CreatedAssignmentCount { get; set; }

    public int CreatedOriginCount { get; set; }

    public int AffectedOrganizationCount { get; set; }

    /// <summary>
    /// Defaults to a new inventory, so the nested object is present even before a producer fills
    /// it.
    /// </summary>
    public ProductionRoleMigrationInventoryDto Inventory { get; set; } = new();
}

public sealed class ProductionUnlimitedEntitlementMigrationInventoryDto
{
    public int OrganizationCount { get; set; }

    public int ReviewedOrganizationAliasMatchCount { get; set; }

    /// <summary>
    /// Nullable, unlike the Guid target id on the preview and result, so an inventory can hold no
    /// creation-default id at all instead of Guid.Empty.
    /// </summary>
    public Guid? CreationDefaultVersionId { get; set; }

    /// <summary>
    /// Rows and owners are separate ints for organization grants; no relation between the two is
    /// enforced here.
    /// </summary>
    public int OrganizationGrantRows { get; set; }

    public int OrganizationGrantOwners { get; set; }

    public int GlobalUserGrantRows { get; set; }

    public int PersonalAccessTokenRows { get; set; }

    public int StorageOverrideRows { get; set; }

    public int ActiveUploadReservationRows { get; set; }

    public int SeedDefinitionCount { get; set; }

    public bool CreationDefaultIsValidAndIndependent { get; set; }

    public bool TargetVersionExists { get; set; }

    public bool TargetVersionIsExactAndComplete { get; set; }

    public int TargetStateConflictCount { get; set; }

    public int CurrentTargetPinCount { get; set; }

    public int ConflictingCurrentPinCount { get; set; }

    /// <summary>
    /// Four baseline counts (resource count, monthly job, lifetime job, classified storage) share
    /// the single BaselineConflictCount that follows them.
    /// </summary>
    public int ResourceCountBaselineCount { get; set; }

    public int MonthlyJobBaselineCount { get; set; }

    public int LifetimeJobBaselineCount { get; set; }

    public int ClassifiedStorageBaselineCount { get; set; }

    public int BaselineConflictCount { get; set; }

    public bool IsComplete { get; set; }
}

public sealed class ProductionUnlimitedEntitlementMigrationPreviewDto
{
    public string MappingId { get; set; } = string.Empty;

    public string SourceSnapshot { get; set; } = string.Empty;

    /// <summary>
    /// Non-nullable Guid, so an unset target reads Guid.Empty rather than null.
    /// </summary>
    public Guid TargetEntitlementVersionId { get; set; }

    public bool CanApply { get; set; }

    public ProductionUnlimitedEntitlementMigrationInventoryDto Inventory { get; set; } = new();

    /// <summary>
    /// Typed as a read-only list interface and defaulted to an empty collection expression.
    /// </summary>
    public IReadOnlyList<PermissionValidationIssueDto> Issues { get; set; } = [];
}

/// <summary>
/// Same two fields as ProductionRoleMigrationRequest, but a distinct type.
/// </summary>
public sealed class ProductionUnlimitedEntitlementMigrationRequest
{
    public Guid CorrelationId { get; set; }

    public string ExpectedMappingId { get; set; } = string.Empty;
}

public sealed class ProductionUnlimitedEntitlementMigrationResultDto
{
    public string MappingId { get; set; } = string.Empty;

    public string SourceSnapshot { get; set; } = string.Empty;

    public Guid TargetEntitlementVersionId { get; set; }

    public Guid CorrelationId { get; set; }

    public bool IsReplay { get; set; }

    public int AffectedOrganizationCount { get; set; }

    public ProductionUnlimitedEntitlementMigrationInventoryDto Inventory { get; set; } = new();
}
