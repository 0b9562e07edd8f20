/*
 * Mutable data-transfer shapes for a protected-owner migration. The request carries an expected
 * legacy-owner membership count and a correlation Guid. The preview and the result both carry a
 * Reviewed count and embed the same inventory class of counts and flags. None of the classes hold
 * logic, so every value is whatever the producer assigns, and nothing here ties the counts or
 * flags to one another.
 */
using AlraLix.Contracts.Common;

namespace AlraLix.Contracts.Permissions;

public sealed class ProtectedOwnerMigrationInventoryDto
{
    public int TotalOrganizationCount { get; set; }

    public int LegacyOwnerMembershipCount { get; set; }

    public int ProtectedOwnerRelationCount { get; set; }

    public int MissingProtectedOwnerRelationCount { get; set; }

    public int CurrentOwnerlessOrganizationCount { get; set; }

    public int PostMigrationOwnerlessOrganizationCount { get; set; }

    public bool AllOrganizationsHaveProtectedOwner { get; set; }

    public bool AllOrganizationsHaveOrCanReceiveOwner { get; set; }
}

public sealed class ProtectedOwnerMigrationPreviewDto
{
    public int ReviewedExpectedLegacyOwnerMembershipCount { get; set; }

    /// <summary>
    /// Initialized to a fresh inventory, so a newly built preview never exposes a null Inventory;
    /// its counts then read zero and both flags false.
    /// </summary>
    public ProtectedOwnerMigrationInventoryDto Inventory { get; set; } = new();

    public bool CanApply { get; set; }

    /// <summary>
    /// Defaults to an empty collection expression rather than null, so consumers can enumerate it
    /// without a null check.
    /// </summary>
    public IReadOnlyList<PermissionValidationIssueDto> Issues { get; set; } = [];
}

public sealed class ProtectedOwnerMigrationRequest
{
    public int ExpectedLegacyOwnerMembershipCount { get; set; }

    /// <summary>
    /// A Guid property left unset stays Guid.Empty; nothing in this class rejects that.
    /// </summary>
    public Guid CorrelationId { get; set; }
}

public sealed class ProtectedOwnerMigrationResultDto
{
    public int ReviewedExpectedLegacyOwnerMembershipCount { get; set; }

    public Guid CorrelationId { get; set; }

    public bool IsReplay { get; set; }

    public int CreatedProtectedOwnerRelationCount { get; set; }

    public int AffectedOrganizationCount { get; set; }

    /// <summary>
    /// Defaults to a new inventory like the preview does, so the nested object is present on
    /// construction.
    /// </summary>
    public ProtectedOwnerMigrationInventoryDto Inventory { get; set; } = new();
}
