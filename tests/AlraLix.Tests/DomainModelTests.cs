/*
 * Tests domain models beyond the authorization catalogs: billing activation transitions, price
 * entitlement bindings, volume calculation input pins, artifact custom metadata, comment anchors,
 * search authorization plans, usage analytics scopes, the geometry sidecar binary format, geometry
 * index digests, host allow lists, worker capability tokens, email normalization and repository
 * query records. Each test builds values directly or through factory methods, then checks results
 * and the exception types raised for invalid input. Private helpers supply a valid price binding
 * with overridable fields, one volume calculation for each input mode, and geometry chunks that
 * differ only in identity.
 */
using System.Text.Json;
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;
using AlraLix.Domain.Repositories;
using AlraLix.Domain.Services;

namespace AlraLix.Tests;

public class DomainModelTests
{
    /// <summary>
    /// A fixed instant of UTC kind; tests pass DateTime.Now where they expect a non-UTC time to be
    /// refused.
    /// </summary>
    private static readonly DateTime Now = new(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// A 64-character hex value, used wherever a field expects a SHA-256 digest.
    /// </summary>
    private static readonly string Digest = new('a', 64);

    [Fact]
    public void BillingActivationMovesThroughStripeAndManualStates()
    {
        OrganizationBillingActivation activation = OrganizationBillingActivation.CreatePending(Guid.NewGuid(), Now);

        // The activation starts pending, then moves to active, to suspended, and back to active
        // through three reconcile calls.
        activation.ReconcileStripe(OrganizationBillingActivationState.Active, Now.AddDays(1), "  paid ");
        activation.ReconcileStripe(OrganizationBillingActivationState.BillingSuspended, Now.AddDays(2));
        activation.ReconcileStripe(OrganizationBillingActivationState.Active, Now.AddDays(3));

        // After reactivation, the activation time stays at the first activation (day 1) and the
        // suspension time is cleared. The concurrency version counts the three reconciles.
        Assert.Equal((OrganizationBillingActivationSource.StripeSubscription, Now.AddDays(1), (DateTime?)null), (activation.Source, activation.ActivatedAtUtc!.Value, activation.SuspendedAtUtc));
        Assert.Equal(3, activation.ConcurrencyVersion);
        // Reconcile cannot move an activation back to pending.
        Assert.Throws<InvalidOperationException>(() => activation.ReconcileStripe(OrganizationBillingActivationState.PendingSubscription, Now));
        // Once activation is manual, reconcile is refused. RequireSubscription then moves the
        // activation to billing suspended.
        activation.ActivateManualEnterprise(Now, "contract");
        Assert.Throws<InvalidOperationException>(() => activation.ReconcileStripe(OrganizationBillingActivationState.BillingSuspended, Now));
        activation.RequireSubscription(Now, "contract ended");
        Assert.Equal(OrganizationBillingActivationState.BillingSuspended, activation.State);

        OrganizationBillingActivation grandfathered = OrganizationBillingActivation.CreateGrandfathered(Guid.NewGuid(), Now);
        // A grandfathered activation refuses both reconcile and RequireSubscription.
        Assert.Throws<InvalidOperationException>(() => grandfathered.ReconcileStripe(OrganizationBillingActivationState.BillingSuspended, Now));
        Assert.Throws<InvalidOperationException>(() => grandfathered.RequireSubscription(Now, "why"));
    }

    [Fact]
    public void BillingActivationAndPriceBindingsRefuseNonUtcTimesAndBadValues()
    {
        // Creation needs a UTC time and a non-empty organization id.
        Assert.Throws<ArgumentException>(() => OrganizationBillingActivation.CreatePending(Guid.NewGuid(), DateTime.Now));
        Assert.Throws<ArgumentException>(() => OrganizationBillingActivation.CreatePending(Guid.Empty, Now));
        // Each call overrides one default. A key with spaces and capitals, the price id "prod_1"
        // (where "price_123" is accepted), and a local creation time are each refused.
        Assert.Throws<ArgumentException>(() => Binding(key: "Not A Key"));
        Assert.Throws<ArgumentException>(() => Binding(priceId: "prod_1"));
        Assert.Throws<ArgumentException>(() => Binding(createdAtUtc: DateTime.Now));
    }

    [Fact]
    public void PriceBindingIsCreatedNormalizedAndRetiresOnce()
    {
        StripePriceEntitlementBinding binding = Binding();

        // Create trims and lowercases the padded " USD " to "usd" and starts the binding as
        // Active.
        Assert.Equal(("usd", "price_123", StripePriceBindingStatus.Active), (binding.Currency, binding.StripePriceId, binding.Status));
        // Retire trims the reason, raises the concurrency version to 1, and may happen only once.
        binding.Retire(Guid.NewGuid(), Now, " replaced ");
        Assert.Equal((StripePriceBindingStatus.Retired, "replaced", 1L), (binding.Status, binding.RetirementReason!, binding.ConcurrencyVersion));
        Assert.Throws<InvalidOperationException>(() => binding.Retire(Guid.NewGuid(), Now, "again"));
    }

    [Fact]
    public void VolumeCalculationPinsMatchTheirInputMode()
    {
        SpatialAnnotationVolumeCalculation legacy = LegacyCalculation();
        legacy.ValidateInputPins();
        // Legacy mode carries the artifact pin fields, so asking it for the indexed geometry pin
        // throws.
        Assert.Equal(5, legacy.GetInputPin().SchemaVersion);
        Assert.Throws<InvalidOperationException>(() => legacy.GetIndexedGeometryPin());

        SpatialAnnotationVolumeCalculation indexed = IndexedCalculation();
        indexed.ValidateInputPins();
        // Indexed mode exposes its geometry digest and has no scalar result yet.
        Assert.Equal(Digest, indexed.GetIndexedGeometryPin().GeometryIndexDigestSha256);
        Assert.Null(indexed.GetScalarResult());
    }

    [Fact]
    public void VolumeCalculationPinsOfBothKindsOrNeitherAreRefused()
    {
        SpatialAnnotationVolumeCalculation both = IndexedCalculation();
        // Validation must find exactly one set of pins. Adding a legacy field to an indexed
        // calculation, clearing every legacy field of a legacy one, or giving a five-character
        // decoded digest each throws InvalidOperationException.
        both.InputSchemaVersion = 5;
        SpatialAnnotationVolumeCalculation neither = LegacyCalculation();
        neither.InputArtifactId = null;
        neither.InputChecksumSha256 = null;
        neither.InputSchemaVersion = null;
        neither.InputCompressedSizeBytes = null;
        neither.InputUncompressedSizeBytes = null;
        SpatialAnnotationVolumeCalculation badDecodedDigest = IndexedCalculation();
        badDecodedDigest.DecodedGeometryDigestSha256 = "short";

        Assert.Throws<InvalidOperationException>(() => both.ValidateInputPins());
        Assert.Throws<InvalidOperationException>(() => neither.ValidateInputPins());
        Assert.Throws<InvalidOperationException>(() => badDecodedDigest.ValidateInputPins());
    }

    [Fact]
    public void FileArtifactCustomMetadataRoundTripsAndComparesByContent()
    {
        JsonElement? metadata = FileArtifact.DeserializeCustomMetadata("{ \"crew\": [1, 2], \"site\": \"north\" }");

        // A round trip drops whitespace but keeps property order. A clone compares equal, and
        // equal content gives equal hash codes.
        Assert.Equal("{\"crew\":[1,2],\"site\":\"north\"}", FileArtifact.SerializeCustomMetadata(metadata));
        Assert.True(FileArtifact.CustomMetadataEquals(metadata, FileArtifact.CloneCustomMetadata(metadata)));
        Assert.Equal(FileArtifact.GetCustomMetadataHashCode(metadata), FileArtifact.GetCustomMetadataHashCode(FileArtifact.DeserializeCustomMetadata("{\"crew\":[1,2],\"site\":\"north\"}")));
        Assert.False(FileArtifact.CustomMetadataEquals(metadata, null));
        // Blank text gives null, and broken JSON throws a JsonException or a subtype of it.
        Assert.Null(FileArtifact.DeserializeCustomMetadata("  "));
        Assert.ThrowsAny<JsonException>(() => FileArtifact.DeserializeCustomMetadata("{"));
    }

    [Fact]
    public void CommentAnchorsAreValidatedAndCommentsAnchoredOnlyWithAllThreeFields()
    {
        // Page 100000, x of -200000 and y of 200000 are accepted. Page 0, a NaN coordinate and
        // 200000.5 are each refused.
        new DocumentCommentAnchor(100000, -200000, 200000).Validate();
        Assert.Throws<InvalidOperationException>(() => new DocumentCommentAnchor(0, 1, 1).Validate());
        Assert.Throws<InvalidOperationException>(() => new DocumentCommentAnchor(1, double.NaN, 1).Validate());
        Assert.Throws<InvalidOperationException>(() => new DocumentCommentAnchor(1, 1, 200000.5).Validate());
        // IsAnchored needs the page and both coordinates. Zero counts as set; a missing AnchorY
        // does not.
        Assert.True(new DocumentComment { PageNumber = 1, AnchorX = 0, AnchorY = 0 }.IsAnchored);
        Assert.False(new DocumentComment { PageNumber = 1, AnchorX = 0 }.IsAnchored);
    }

    [Fact]
    public void SearchAuthorizationMetadataRefusesBadValuesAndPlansMergeDistinctIds()
    {
        SearchAuthorizationMetadata metadata = new(Guid.NewGuid(), 3, 2, null, 1);
        Guid shared = Guid.NewGuid();
        // The two organization plans share one cluster id, so the merged plan has 2 distinct ids,
        // not 3, and its document list is empty.
        SearchAuthorizationPlan plan = new()
        {
            Fingerprint = "f",
            EffectiveScope = new SearchScopeFilter(),
            Organizations =
            [
                new SearchAuthorizationOrganizationPlan { Metadata = metadata, ClusterIds = [shared] },
                new SearchAuthorizationOrganizationPlan { Metadata = metadata, ClusterIds = [shared, Guid.NewGuid()] },
            ]
        };

        Assert.Equal(2, plan.ClusterIds.Count);
        Assert.Empty(plan.DocumentIds);
        // An empty Guid in the nullable slot and a negative count are both refused.
        Assert.Throws<ArgumentException>(() => new SearchAuthorizationMetadata(Guid.NewGuid(), 0, 0, Guid.Empty, 0));
        Assert.Throws<ArgumentException>(() => new SearchAuthorizationMetadata(Guid.NewGuid(), -1, 0, null, 0));
    }

    [Fact]
    public void UsageAnalyticsScopesNormalizeToGlobalWithoutAnId()
    {
        Guid organization = Guid.NewGuid();

        // An organization scope with an id normalizes to itself. A user scope without an id
        // normalizes to Global, and RequiredScopeId throws when the scope has no id.
        Assert.Equal(UsageAnalyticsQueryScope.ForOrganization(organization), UsageAnalyticsQueryScope.ForOrganization(organization).Normalize());
        Assert.Equal(organization, UsageAnalyticsQueryScope.ForOrganization(organization).RequiredScopeId);
        Assert.Equal(UsageAnalyticsQueryScope.Global, new UsageAnalyticsQueryScope(UsageAnalyticsScopeType.User, null).Normalize());
        Assert.Throws<InvalidOperationException>(() => new UsageAnalyticsQueryScope(UsageAnalyticsScopeType.Cluster, null).RequiredScopeId);
    }

    [Fact]
    public void GeometrySidecarRecordsWriteAndReadBack()
    {
        ModelGeometrySidecarHeader header = new(3, 7, 1, 2, 3, -1, -2, -3, 4, 5, 6, 0, 0);
        byte[] buffer = new byte[ModelGeometrySidecarFormat.HeaderSize];
        ModelGeometrySidecarFormat.WriteHeader(buffer, header);

        Assert.True(ModelGeometrySidecarFormat.TryReadHeader(buffer, out ModelGeometrySidecarHeader read));
        // The written offsets are both 0, but the reader fills in a node offset of 128 and a
        // triangle offset of 128 + 3 × 40 = 248, where 3 is the first header value.
        Assert.Equal(header with { NodesOffset = 128, TrianglesOffset = 128 + 3 * 40 }, read);
        ModelGeometrySidecarNode node = new(0, 0, 0, 1, 1, 1, -1, -1, 0, 7);
        byte[] nodeBytes = new byte[ModelGeometrySidecarFormat.NodeSize];
        // A node and a triangle each survive a write-then-read in buffers of their format size.
        ModelGeometrySidecarFormat.WriteNode(nodeBytes, node);
        Assert.Equal(node, ModelGeometrySidecarFormat.ReadNode(nodeBytes));
        ModelGeometrySidecarTriangle triangle = new(0, 0, 0, 1, 0, 0, 0, 1, 0);
        byte[] triangleBytes = new byte[ModelGeometrySidecarFormat.TriangleSize];
        ModelGeometrySidecarFormat.WriteTriangle(triangleBytes, triangle);
        Assert.Equal(triangle, ModelGeometrySidecarFormat.ReadTriangle(triangleBytes));
    }

    [Fact]
    public void GeometrySidecarHeaderWithWrongMagicOrShortBufferIsNotRead()
    {
        byte[] buffer = new byte[ModelGeometrySidecarFormat.HeaderSize];
        ModelGeometrySidecarFormat.WriteHeader(buffer, new ModelGeometrySidecarHeader(1, 1, 0, 0, 0, 0, 0, 0, 1, 1, 1, 0, 0));
        // Overwriting the first byte breaks the header, so reading it fails. A 64-byte buffer is
        // too short to read a header, and a 10-byte buffer makes ReadNode throw
        // InvalidDataException.
        buffer[0] = (byte)'X';

        Assert.False(ModelGeometrySidecarFormat.TryReadHeader(buffer, out _));
        Assert.False(ModelGeometrySidecarFormat.TryReadHeader(new byte[64], out _));
        Assert.Throws<InvalidDataException>(() => ModelGeometrySidecarFormat.ReadNode(new byte[10]));
    }

    [Fact]
    public void GeometryIndexDigestIgnoresChunkOrderAndChangesWithAChunk()
    {
        ModelSpatialIndexRun run = new() { IndexVersion = "1", GeometryVersion = "1", ModelArtifactSetDigest = Digest, TransformJson = "{ \"scale\": 1 }" };
        ModelGeometryChunk first = Chunk("a");
        ModelGeometryChunk second = Chunk("b");

        // The digest is 64 lowercase hex characters and does not depend on chunk order. Changing
        // one chunk's triangle count or its MaxZ changes it; each change is undone before the
        // next.
        string digest = SpatialIndexArtifactIdentity.ComputeGeometryIndexDigest(run, [first, second]);
        Assert.Matches("^[0-9a-f]{64}$", digest);
        Assert.Equal(digest, SpatialIndexArtifactIdentity.ComputeGeometryIndexDigest(run, [second, first]));
        second.TriangleCount++;
        Assert.NotEqual(digest, SpatialIndexArtifactIdentity.ComputeGeometryIndexDigest(run, [first, second]));
        second.TriangleCount--;
        second.MaxZ += 0.5;
        Assert.NotEqual(digest, SpatialIndexArtifactIdentity.ComputeGeometryIndexDigest(run, [first, second]));
    }

    [Fact]
    public void HostAllowListsMatchWildcardsAndRefuseNearMisses()
    {
        // Patterns may be separated by newlines or commas.
        const string patterns = "https://Maps.Example.com/tiles\n*.cdn.example.org, portal.example.net:8443";

        // Storage normalization lowercases hosts and drops the scheme, path and port.
        Assert.Equal("maps.example.com\n*.cdn.example.org\nportal.example.net", DomainPatternMatcher.NormalizePatternListForStorage(patterns));
        // A wildcard matches a deeper subdomain, and case and a trailing dot are ignored. A host
        // that only contains a pattern followed by another domain, or one with a shortened last
        // label, does not match.
        Assert.True(DomainPatternMatcher.IsHostMatch("eu.cdn.example.org", patterns));
        Assert.True(DomainPatternMatcher.IsHostMatch("MAPS.example.com.", patterns));
        Assert.False(DomainPatternMatcher.IsHostMatch("cdn.example.org.evil.com", patterns));
        Assert.False(DomainPatternMatcher.IsHostMatch("maps.example.co", patterns));
        // A bare wildcard and a host containing an underscore are refused.
        Assert.Throws<InvalidOperationException>(() => DomainPatternMatcher.ParsePatternList("*"));
        Assert.Throws<InvalidOperationException>(() => DomainPatternMatcher.ParsePatternList("bad_host.com"));
    }

    [Fact]
    public void WorkerCapabilitiesMatchPipelinesIgnoringCaseScriptsAndClasses()
    {
        Guid script = Guid.NewGuid();
        string advertised = $"PIX, brick, {WorkerCapabilityTokens.ForScript(script).ToUpperInvariant()}, pix";

        // Normalization drops the later pix duplicate, ignoring case, and keeps the first spelling
        // PIX. It lowercases the script token and sorts ignoring case, so brick comes before PIX.
        Assert.Equal($"brick,PIX,script:{script:D}", WorkerCapabilityTokens.NormalizeList(advertised));
        // Pipelines match ignoring case. A job tied to a script needs that script's token, and "*"
        // supports any pipeline.
        Assert.True(WorkerCapabilityTokens.SupportsJob(advertised, "pix", null));
        Assert.True(WorkerCapabilityTokens.SupportsJob(advertised, "automatic", script));
        Assert.False(WorkerCapabilityTokens.SupportsJob(advertised, "automatic", Guid.NewGuid()));
        Assert.True(WorkerCapabilityTokens.SupportsJob("*", "anything", null));
        // Class names are trimmed and compared ignoring case, and a null worker class satisfies
        // Default.
        Assert.True(WorkerCapabilityClassRules.WorkerSatisfiesRequirement("GPU", " gpu "));
        Assert.True(WorkerCapabilityClassRules.WorkerSatisfiesRequirement(null, "Default"));
        Assert.False(WorkerCapabilityClassRules.WorkerSatisfiesRequirement("cpu", "gpu"));
    }

    [Fact]
    public void UserEmailsNormalizeForLookupAndTrimForStorage()
    {
        // Normalize trims and lowercases for lookup and turns null into the empty string, while
        // TrimForStorage keeps the original case.
        Assert.Equal("ada@example.com", UserEmailNormalizer.Normalize("  Ada@Example.COM "));
        Assert.Equal("Ada@Example.COM", UserEmailNormalizer.TrimForStorage("  Ada@Example.COM "));
        Assert.Equal(string.Empty, UserEmailNormalizer.Normalize(null));
    }

    [Fact]
    public void RepositoryRecordsApplyTheirRules()
    {
        WorkerListQuery query = new(Offset: -5, Limit: 0);
        // A negative offset becomes 0, a zero limit becomes DefaultLimit, and 5000 is clamped to
        // MaxLimit.
        Assert.Equal((0, WorkerListQuery.DefaultLimit), (query.NormalizedOffset, query.NormalizedLimit));
        Assert.Equal(WorkerListQuery.MaxLimit, new WorkerListQuery(Limit: 5000).NormalizedLimit);
        Assert.Equal(Now, new WorkerListQuery(InactiveBeforeUtc: Now).ResolvedInactiveBeforeUtc);
        // HasAny is true once any count is non-zero, including the recoverable workspace count.
        Assert.False(new WorkerStorageMutationBlockers(0, 0, 0, 0).HasAny);
        Assert.True(new WorkerStorageMutationBlockers(0, 0, 0, 0, RecoverableWorkspaceCount: 1).HasAny);

        PermissionManagedPathRenamePreflight clear = new(Guid.NewGuid(), Guid.NewGuid(), "a", "b", 1, []);
        PermissionManagedPathRenamePreflight collides = clear with
        {
            Collisions = [new(PermissionManagedPathRenameCollisionKind.ExistingFolder, DocumentFolderScopeType.Organization, Guid.NewGuid(), "a", "b", Guid.NewGuid(), false)]
        };
        // A rename plan is allowed only when the preflight has no collisions and there are no rule
        // conflicts.
        Assert.True(new PermissionManagedPathRenamePlan(clear, [], [], []).IsAllowed);
        Assert.False(new PermissionManagedPathRenamePlan(collides, [], [], []).IsAllowed);
        Assert.False(new PermissionManagedPathRenamePlan(clear, [], [], [
            new(PermissionManagedPathRenameRuleConflictKind.ExactRuleApplicationSetNotCovered, Guid.NewGuid(), "k", PermissionAssignmentScopeType.Organization, Guid.NewGuid(), "a", 2, 1)]).IsAllowed);

        // The cursor needs a UTC time and a non-empty id.
        Assert.Equal(Now, new PermissionAuditPageCursor(Now, Guid.NewGuid()).OccurredAtUtc);
        Assert.Throws<ArgumentException>(() => new PermissionAuditPageCursor(DateTime.Now, Guid.NewGuid()));
        Assert.Throws<ArgumentException>(() => new PermissionAuditPageCursor(Now, Guid.Empty));
    }

    /// <summary>
    /// The defaults build a valid binding; each failing test overrides a single argument.
    /// </summary>
    private static StripePriceEntitlementBinding Binding(string key = "pro-monthly", string priceId = "price_123", DateTime? createdAtUtc = null) =>
        StripePriceEntitlementBinding.Create(Guid.NewGuid(), key, priceId, Guid.NewGuid(), " USD ", 4900, StripeRecurringInterval.Month, 1, 0, Guid.NewGuid(), createdAtUtc ?? Now);

    /// <summary>
    /// The legacy mode with every legacy pin field set, so validation passes.
    /// </summary>
    private static SpatialAnnotationVolumeCalculation LegacyCalculation() => new()
    {
        InputMode = VolumeCalculationInputMode.LegacyPxvs,
        InputArtifactId = Guid.NewGuid(),
        InputChecksumSha256 = Digest,
        InputSchemaVersion = 5,
        InputCompressedSizeBytes = 10,
        InputUncompressedSizeBytes = 20
    };

    /// <summary>
    /// The indexed mode with run, digests, one artifact pin and the current sidecar format version.
    /// </summary>
    private static SpatialAnnotationVolumeCalculation IndexedCalculation() => new()
    {
        InputMode = VolumeCalculationInputMode.IndexedModelGeometry,
        ModelSpatialIndexRunId = Guid.NewGuid(),
        GeometryIndexVersion = "1",
        GeometryIndexDigestSha256 = Digest,
        ModelArtifactSetDigestSha256 = Digest,
        ModelArtifactPins = [new(Guid.NewGuid(), 1, Digest, 100, "bucket", "models/a.glb")],
        GeometrySidecarFormatVersion = ModelGeometrySidecarFormat.Version
    };

    /// <summary>
    /// Chunks differ only in identity and artifact id, so the digest tests change one numeric field
    /// at a time.
    /// </summary>
    private static ModelGeometryChunk Chunk(string identity) => new()
    {
        ModelArtifactId = Guid.NewGuid(),
        ChunkIdentity = identity,
        Encoding = "glb",
        Level = 2,
        MinX = -1,
        MaxX = 1,
        MaxZ = 3,
        TriangleCount = 12,
        BvhNodeCount = 5
    };
}
