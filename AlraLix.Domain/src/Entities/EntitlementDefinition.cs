/*
 * Models an entitlement's lifecycle: a mutable live definition owns its key reservation, editable
 * drafts and published versions. A draft records the policy catalog it was edited against, plus
 * per-capability ceilings and per-descriptor operational limits. EntitlementVersion.Publish
 * freezes a PublishedEntitlementVersionPolicy into a version. It captures the catalog snapshot as
 * JSON and copies each ceiling and limit into child rows keyed to the new version's Id. After
 * Publish, Retire is the only public mutator on a version. A tombstone hangs off a key reservation
 * and records the deleting actor, reason and audit event.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

/// <summary>Live mutable entitlement, its key reservation, and audit provenance.</summary>
public class EntitlementDefinition
{
    public Guid Id { get; set; }
    public string Key { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string? Description { get; set; }
    /// <summary>
    /// New definitions start as Custom unless the caller sets another provenance.
    /// </summary>
    public EntitlementDefinitionProvenance Provenance { get; set; } = EntitlementDefinitionProvenance.Custom;
    /// <summary>
    /// These retirement fields have plain setters, so nothing here keeps IsRetired, RetiredAtUtc,
    /// RetiredByUserId and RetirementReason consistent, unlike EntitlementVersion.Retire.
    /// </summary>
    public bool IsRetired { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; set; }
    public DateTime? RetiredAtUtc { get; set; }
    public Guid? RetiredByUserId { get; set; }
    public string? RetirementReason { get; set; }
    public long ConcurrencyVersion { get; set; }
    public EntitlementDefinitionKeyReservation? KeyReservation { get; set; }
    public ICollection<EntitlementDraft> Drafts { get; set; } = [];
    public ICollection<EntitlementVersion> Versions { get; set; } = [];
}

/// <summary>
/// Ties a Key to the DefinitionId holding it, with the reservation time. It is the principal for an
/// optional Tombstone, and the tombstone's own navigation back to a reservation is non-nullable.
/// </summary>
public class EntitlementDefinitionKeyReservation
{
    public string Key { get; set; } = string.Empty;
    public Guid DefinitionId { get; set; }
    public DateTime ReservedAtUtc { get; set; }
    /// <summary>
    /// The null! initializer only silences nullable warnings, so the value is null until it is
    /// assigned or loaded.
    /// </summary>
    public EntitlementDefinition LiveDefinition { get; set; } = null!;
    public EntitlementDefinitionKeyTombstone? Tombstone { get; set; }
}

public class EntitlementDraft
{
    public Guid Id { get; set; }
    public Guid DefinitionId { get; set; }
    /// <summary>
    /// Null when the draft has no published version as its base.
    /// </summary>
    public Guid? BasedOnVersionId { get; set; }
    /// <summary>
    /// These three fields mirror Identity, SchemaVersion and Sha256 on
    /// EntitlementPolicyCatalogSnapshotRecord, so a draft's catalog can be matched against a
    /// captured snapshot.
    /// </summary>
    public string PolicyCatalogIdentity { get; set; } = string.Empty;
    public int PolicyCatalogSchemaVersion { get; set; }
    public string PolicyCatalogSha256 { get; set; } = string.Empty;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; set; }
    public long ConcurrencyVersion { get; set; }
    public EntitlementDefinition Definition { get; set; } = null!;
    public EntitlementVersion? BasedOnVersion { get; set; }
    public ICollection<EntitlementDraftPermissionCeiling> PermissionCeilings { get; set; } = [];
    public ICollection<EntitlementDraftOperationalLimit> OperationalLimits { get; set; } = [];
}

public class EntitlementDraftPermissionCeiling
{
    public Guid Id { get; set; }
    public Guid DraftId { get; set; }
    public string CapabilityKey { get; set; } = string.Empty;
    public PermissionCeilingValue Value { get; set; }
    public EntitlementDraft Draft { get; set; } = null!;
}

public class EntitlementDraftOperationalLimit
{
    public Guid Id { get; set; }
    public Guid DraftId { get; set; }
    public string DescriptorKey { get; set; } = string.Empty;
    public OperationalLimitValueKind ValueKind { get; set; }
    /// <summary>
    /// Paired with ValueKind. Publish copies a version's limit from a value's Kind and FiniteValue
    /// in the same way.
    /// </summary>
    public long? FiniteValue { get; set; }
    public EntitlementDraft Draft { get; set; } = null!;
}

/// <summary>Immutable inline authority snapshot and its independent identity/checksum.</summary>
public class EntitlementPolicyCatalogSnapshotRecord
{
    public Guid Id { get; private set; }
    public string Identity { get; private set; } = string.Empty;
    public int SchemaVersion { get; private set; }
    public string Sha256 { get; private set; } = string.Empty;
    public string SnapshotJson { get; private set; } = string.Empty;
    public DateTime CreatedAtUtc { get; private set; }

    private EntitlementPolicyCatalogSnapshotRecord() { }

    /// <summary>
    /// Called from Publish with the version's snapshot id and publishedAtUtc, so a snapshot's
    /// CreatedAtUtc equals its version's publication time. It rejects Guid.Empty, a null snapshot
    /// and a non-UTC time before building anything.
    /// </summary>
    internal static EntitlementPolicyCatalogSnapshotRecord Capture(
        Guid id,
        EntitlementPolicyCatalogSnapshot snapshot,
        DateTime createdAtUtc)
    {
        if (id == Guid.Empty)
        {
            throw new ArgumentException("Policy catalog snapshot ID is required.", nameof(id));
        }

        ArgumentNullException.ThrowIfNull(snapshot);
        // Only DateTimeKind is checked, so DateTime.Now (Kind Local) throws even though its value
        // is a valid time.
        RequireUtc(createdAtUtc, nameof(createdAtUtc));
        // Identity, SchemaVersion and Sha256 are copied from the snapshot as given, not recomputed
        // from SnapshotJson. SnapshotJson is the whole snapshot serialized with default
        // System.Text.Json options.
        return new EntitlementPolicyCatalogSnapshotRecord
        {
            Id = id,
            Identity = snapshot.Identity,
            SchemaVersion = snapshot.SchemaVersion,
            Sha256 = snapshot.Sha256,
            SnapshotJson = System.Text.Json.JsonSerializer.Serialize(snapshot),
            CreatedAtUtc = createdAtUtc
        };
    }

    /// <summary>
    /// EntitlementVersion holds its own private copy of this same check.
    /// </summary>
    private static void RequireUtc(DateTime value, string parameterName)
    {
        if (value.Kind != DateTimeKind.Utc)
        {
            throw new ArgumentException("Timestamp must be UTC.", parameterName);
        }
    }
}

/// <summary>Immutable same-key publication and its normalized policy/audit provenance.</summary>
public class EntitlementVersion
{
    public Guid Id { get; private set; }
    public Guid DefinitionId { get; private set; }
    public int VersionNumber { get; private set; }
    public Guid PolicyCatalogSnapshotId { get; private set; }
    public DateTime PublishedAtUtc { get; private set; }
    public Guid PublishedByUserId { get; private set; }
    public bool IsRetired { get; private set; }
    public DateTime? RetiredAtUtc { get; private set; }
    public Guid? RetiredByUserId { get; private set; }
    public string? RetirementReason { get; private set; }
    public EntitlementDefinition Definition { get; private set; } = null!;
    public EntitlementPolicyCatalogSnapshotRecord PolicyCatalogSnapshot { get; private set; } = null!;
    public IReadOnlyCollection<EntitlementVersionPermissionCeiling> PermissionCeilings => _permissionCeilings;
    public IReadOnlyCollection<EntitlementVersionOperationalLimit> OperationalLimits => _operationalLimits;

    private readonly List<EntitlementVersionPermissionCeiling> _permissionCeilings = [];
    private readonly List<EntitlementVersionOperationalLimit> _operationalLimits = [];

    private EntitlementVersion() { }

    /// <summary>
    /// Validates every argument first. It then builds the version and its snapshot record in one
    /// initializer, and only then adds the child rows, because they need version.Id. A null
    /// policy.CatalogSnapshot reaches Capture and throws ArgumentNullException there.
    /// </summary>
    public static EntitlementVersion Publish(
        Guid id,
        Guid definitionId,
        int versionNumber,
        Guid policyCatalogSnapshotId,
        Guid publishedByUserId,
        DateTime publishedAtUtc,
        PublishedEntitlementVersionPolicy policy)
    {
        // If any of the four ids is Guid.Empty, one ArgumentException is thrown without a
        // parameter name, so the message does not say which id was empty.
        if (id == Guid.Empty || definitionId == Guid.Empty
            || policyCatalogSnapshotId == Guid.Empty || publishedByUserId == Guid.Empty)
        {
            throw new ArgumentException("Published version, definition, snapshot, and actor IDs are required.");
        }

        // Version numbers start at 1, so 0 or -3 throw. Uniqueness per definition is not checked
        // here.
        if (versionNumber <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(versionNumber));
        }

        // The timestamp is checked before policy, so a Local time combined with a null policy
        // reports the timestamp error.
        RequireUtc(publishedAtUtc, nameof(publishedAtUtc));
        ArgumentNullException.ThrowIfNull(policy);
        // The snapshot record reuses policyCatalogSnapshotId as its Id, so PolicyCatalogSnapshotId
        // and PolicyCatalogSnapshot.Id always agree on a new version.
        var version = new EntitlementVersion
        {
            Id = id,
            DefinitionId = definitionId,
            VersionNumber = versionNumber,
            PolicyCatalogSnapshotId = policyCatalogSnapshotId,
            PublishedByUserId = publishedByUserId,
            PublishedAtUtc = publishedAtUtc,
            PolicyCatalogSnapshot = EntitlementPolicyCatalogSnapshotRecord.Capture(
                policyCatalogSnapshotId, policy.CatalogSnapshot, publishedAtUtc)
        };
        // Each child gets a fresh Guid.NewGuid() and follows the policy's enumeration order.
        // Duplicate capability keys are not filtered here.
        version._permissionCeilings.AddRange(policy.PermissionCeilings.Select(item =>
            new EntitlementVersionPermissionCeiling(Guid.NewGuid(), version.Id, item.CapabilityKey, item.Value)));
        // Each operational-limit value is split into separate Kind and FiniteValue columns.
        version._operationalLimits.AddRange(policy.OperationalLimits.Select(item =>
            new EntitlementVersionOperationalLimit(
                Guid.NewGuid(), version.Id, item.DescriptorKey, item.Value.Kind, item.Value.FiniteValue)));
        return version;
    }

    /// <summary>
    /// Retirement is one-way. The IsRetired check runs before argument validation, so a second call
    /// throws InvalidOperationException even with valid arguments, and no field changes until every
    /// check passes.
    /// </summary>
    public void Retire(Guid actorUserId, DateTime retiredAtUtc, string reason)
    {
        if (IsRetired)
        {
            throw new InvalidOperationException("Published entitlement version is already retired.");
        }

        if (actorUserId == Guid.Empty || string.IsNullOrWhiteSpace(reason))
        {
            throw new ArgumentException("Retirement actor and reason are required.");
        }

        RequireUtc(retiredAtUtc, nameof(retiredAtUtc));
        IsRetired = true;
        RetiredAtUtc = retiredAtUtc;
        RetiredByUserId = actorUserId;
        // Whitespace-only reasons are rejected above, and the stored text is trimmed, so "
        // superseded " is saved as "superseded".
        RetirementReason = reason.Trim();
    }

    private static void RequireUtc(DateTime value, string parameterName)
    {
        if (value.Kind != DateTimeKind.Utc)
        {
            throw new ArgumentException("Timestamp must be UTC.", parameterName);
        }
    }
}

public class EntitlementVersionPermissionCeiling
{
    public Guid Id { get; private set; }
    public Guid EntitlementVersionId { get; private set; }
    public string CapabilityKey { get; private set; } = string.Empty;
    public PermissionCeilingValue Value { get; private set; }
    public EntitlementVersion EntitlementVersion { get; private set; } = null!;
    /// <summary>
    /// Internal, so only code in this assembly, such as Publish, can create published ceilings. The
    /// parameterless private constructor leaves every property at its default.
    /// </summary>
    internal EntitlementVersionPermissionCeiling(
        Guid id, Guid entitlementVersionId, string capabilityKey, PermissionCeilingValue value)
    {
        Id = id;
        EntitlementVersionId = entitlementVersionId;
        CapabilityKey = capabilityKey;
        Value = value;
    }

    private EntitlementVersionPermissionCeiling() { }
}

public class EntitlementVersionOperationalLimit
{
    public Guid Id { get; private set; }
    public Guid EntitlementVersionId { get; private set; }
    public string DescriptorKey { get; private set; } = string.Empty;
    public OperationalLimitValueKind ValueKind { get; private set; }
    public long? FiniteValue { get; private set; }
    public EntitlementVersion EntitlementVersion { get; private set; } = null!;
    /// <summary>
    /// Like the ceiling constructor, this is internal. Publish fills it from the policy value's
    /// Kind and FiniteValue.
    /// </summary>
    internal EntitlementVersionOperationalLimit(
        Guid id, Guid entitlementVersionId, string descriptorKey,
        OperationalLimitValueKind valueKind, long? finiteValue)
    {
        Id = id;
        EntitlementVersionId = entitlementVersionId;
        DescriptorKey = descriptorKey;
        ValueKind = valueKind;
        FiniteValue = finiteValue;
    }

    private EntitlementVersionOperationalLimit() { }
}

/// <summary>Permanent deletion proof returning the key to creation availability.</summary>
public class EntitlementDefinitionKeyTombstone
{
    /// <summary>
    /// Keeps the key and definition id of a deleted definition, together with who deleted it, why
    /// and the audit event that records it.
    /// </summary>
    public string Key { get; set; } = string.Empty;
    public Guid DefinitionId { get; set; }
    public DateTime DeletedAtUtc { get; set; }
    public Guid DeletedByUserId { get; set; }
    public string Reason { get; set; } = string.Empty;
    public Guid AuditEventId { get; set; }
    /// <summary>
    /// Required back-reference to the reservation this tombstone belongs to.
    /// </summary>
    public EntitlementDefinitionKeyReservation KeyReservation { get; set; } = null!;
}
