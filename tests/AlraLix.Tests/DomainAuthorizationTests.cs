/*
 * Tests the authorization and entitlement domain types through their public entry points: the
 * permission capability catalog, operational limits, entitlement policy catalogs and drafts,
 * published versions, compatibility evaluation, the actor snapshot and change-event serializers,
 * storage classifications, token scopes, document paths and pipeline checkpoint reuse. Most tests
 * use the shipped catalogs through their Current properties and check both the accepted values and
 * the exception type raised for bad input. Private helpers at the end build a draft from manifest
 * dictionaries, a minimal binary capability descriptor, and a job, script and checkpoint whose
 * fields agree, so each checkpoint test can change one field and expect reuse to be refused.
 */
using System.Security.Cryptography;
using System.Text;
using AlraLix.Domain;
using AlraLix.Domain.Authorization;
using AlraLix.Domain.Entities;
using AlraLix.Domain.Entitlements;
using AlraLix.Domain.Enums;

namespace AlraLix.Tests;

public class DomainAuthorizationTests
{
    /// <summary>
    /// A fixed instant of UTC kind, so publish and retire calls receive a valid timestamp; where a
    /// test passes DateTime.Now instead, its local kind is what makes the call throw.
    /// </summary>
    private static readonly DateTime Now = new(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc);

    [Fact]
    public void CapabilityCatalogLoadsWithASnapshotHashAndReducesOrigins()
    {
        PermissionCapabilityCatalog catalog = PermissionCapabilityCatalog.Current;

        // The snapshot hash must be 64 lowercase hex characters, the text form of a SHA-256
        // digest.
        Assert.Matches("^[0-9a-f]{64}$", catalog.Snapshot.Sha256);
        Assert.Equal(catalog.Capabilities.Count, catalog.Snapshot.Capabilities.Count);
        Assert.True(catalog.TryGet("ClusterView", out PermissionCapabilityDescriptor clusterView));
        Assert.Equal([PermissionCeilingValue.Unavailable, PermissionCeilingValue.Read, PermissionCeilingValue.Write], clusterView.ValidCeilingValues);
        // Key lookup is case-sensitive, so the lowercased key must not resolve. TryGet reports a
        // missing key through its return value, while GetRequired throws KeyNotFoundException.
        Assert.False(catalog.TryGet("clusterview", out _));
        Assert.Throws<KeyNotFoundException>(() => catalog.GetRequired("NoSuchCapability"));
        // Both sides are sorted, so the order is ignored but the sets must be equal. A capability
        // that is flagged administrative in the catalog and absent from the reviewed list, or the
        // reverse, fails this check.
        Assert.Equal(
            AdministrativePermissionCapabilities.Reviewed.Order(),
            catalog.Capabilities.Where(item => item.IsAdministrative).Select(item => item.Key).Order());
        PermissionCapabilityDescriptor documents = catalog.GetRequired("OrganizationDocuments");
        Assert.True(documents.ValidAssignmentScopes.Single().AllowsDocumentPath);
        // Given Read, Write and Allow origins for the documents capability, the expected reduced
        // value is Write. An empty origin list must give null rather than a default value.
        Assert.Equal(
            PermissionAssignmentValue.Write,
            PermissionAssignmentOriginReducer.Reduce(documents, [PermissionAssignmentValue.Read, PermissionAssignmentValue.Write, PermissionAssignmentValue.Allow]));
        Assert.Null(PermissionAssignmentOriginReducer.Reduce(documents, []));
    }

    [Fact]
    public void CapabilityCatalogRefusesDuplicateKeysUnknownDependenciesAndBadCleanupActions()
    {
        // Capability builds a minimal binary descriptor. The dependent one depends on the key
        // "Missing", which no descriptor passed to the catalog has.
        PermissionCapabilityDescriptor view = Capability("View");
        PermissionCapabilityDescriptor dependent = Capability("Manage", [new("Missing", PermissionAssignmentValue.Allow, PermissionAssignmentValue.Allow, true)]);

        // Two descriptors keyed View make construction throw, so a duplicate key is refused rather
        // than one entry replacing the other.
        Assert.Throws<ArgumentException>(() => new PermissionCapabilityCatalog("test", 1, [view, Capability("View")]));
        Assert.Contains("unknown capability 'Missing'", Assert.Throws<ArgumentException>(() => new PermissionCapabilityCatalog("test", 1, [view, dependent])).Message);
        // A cleanup action that targets View with this flag combination is refused, which shows
        // the constructor validates cleanup actions against the capabilities it is given.
        Assert.Throws<ArgumentException>(() => new PermissionCapabilityCatalog("test", 1, [view], [new("Revoke", "View", false, false, false, true, true, true)]));
        // Version 0 is out of range; 1 is the lowest version these tests construct.
        Assert.Throws<ArgumentOutOfRangeException>(() => new PermissionCapabilityCatalog("test", 0, [view]));
        // The catalog name is trimmed before hashing, so " test " and "test" give the same
        // snapshot hash.
        Assert.Equal(new PermissionCapabilityCatalog("test", 1, [view]).Snapshot.Sha256, new PermissionCapabilityCatalog(" test ", 1, [view]).Snapshot.Sha256);
    }

    [Fact]
    public void OperationalLimitsAcceptOnlyTheirRangeAndTheMemberLimitExceptionOnlyAtTheCap()
    {
        // The member cap comes from the shipped limit catalog. It accepts both a finite zero and
        // Unlimited.
        OperationalLimitDescriptor members = OperationalLimitCatalog.Current.GetRequired(OperationalLimitKeys.MaxMembersPerOrganization);

        Assert.True(members.Accepts(OperationalLimitValue.Finite(0)));
        Assert.True(members.Accepts(OperationalLimitValue.Unlimited));
        // Finite refuses a negative count. The constructor also refuses an Unlimited kind that
        // carries a number, and the first kind value paired with a null count, so the kind and the
        // optional count must agree.
        Assert.Throws<ArgumentOutOfRangeException>(() => OperationalLimitValue.Finite(-1));
        Assert.Throws<ArgumentException>(() => new OperationalLimitValue(OperationalLimitValueKind.Unlimited, 5));
        Assert.Throws<ArgumentException>(() => new OperationalLimitValue(0, null));
        // With a limit of 10 and a third argument of 12, the exception keeps 10 as EffectiveLimit.
        // A third argument of 9, below the limit, makes the constructor throw.
        Assert.Equal(10, new OrganizationMemberLimitExceededException(Guid.NewGuid(), 10, 12).EffectiveLimit);
        Assert.Throws<ArgumentException>(() => new OrganizationMemberLimitExceededException(Guid.NewGuid(), 10, 9));
        Assert.Throws<KeyNotFoundException>(() => OperationalLimitCatalog.Current.GetRequired("Unknown"));
    }

    [Fact]
    public void PolicyCatalogSnapshotAndExactAdaptersBindToTheCurrentCatalogs()
    {
        EntitlementPolicyCatalog catalog = EntitlementPolicyCatalog.Current;

        // The policy catalog holds the very same permission catalog instance, and its
        // authorization-semantics hash equals that catalog's snapshot hash. The policy snapshot
        // therefore tracks the permission catalog without keeping a separate copy.
        Assert.Same(PermissionCapabilityCatalog.Current, catalog.PermissionCapabilities);
        Assert.Equal(catalog.PermissionCapabilities.Snapshot.Sha256, catalog.Snapshot.AuthorizationSemantics.Sha256);
        // The snapshot must hold one entry per descriptor in the current limit catalog.
        Assert.Equal(OperationalLimitCatalog.Current.Descriptors.Count, catalog.Snapshot.OperationalLimits.Count);
        Assert.Matches("^[0-9a-f]{64}$", catalog.Snapshot.Sha256);
        PermissionCapabilitySemanticsSnapshot jobsView = catalog.Snapshot.AuthorizationSemantics.Capabilities.Single(item => item.Key == "JobsView");
        PermissionCapabilitySemanticsSnapshot jobsManage = catalog.Snapshot.AuthorizationSemantics.Capabilities.Single(item => item.Key == "JobsManage");
        // The adapter maps one permission's semantics onto another's and exposes the two keys in
        // source-then-target order. Mapping JobsView onto itself is refused, so the source and the
        // target must differ.
        ExactEntitlementDescriptorAdapter adapter = ExactEntitlementDescriptorAdapter.ForPermission(jobsView, jobsManage);
        Assert.Equal(("JobsView", "JobsManage"), (adapter.SourceDescriptorKey, adapter.TargetDescriptorKey));
        Assert.Throws<ArgumentException>(() => ExactEntitlementDescriptorAdapter.ForPermission(jobsView, jobsView));
    }

    [Fact]
    public void BothShippedTiersPublishAndTheFreeTierDrawsNoFalseVisibilityWarnings()
    {
        // Both tier manifests must build a published policy. The pro tier sets ClusterView to
        // Write but still leaves personal access token use Unavailable.
        PublishedEntitlementVersionPolicy pro = PixAtlasProEntitlementManifest.BuildPolicy();
        PublishedEntitlementVersionPolicy free = PixAtlasFreeEntitlementManifest.BuildPolicy();

        Assert.Equal(PermissionCeilingValue.Write, pro.PermissionCeilings.Single(item => item.CapabilityKey == "ClusterView").Value);
        Assert.Equal(PermissionCeilingValue.Unavailable, pro.PermissionCeilings.Single(item => item.CapabilityKey == "PersonalAccessTokensUse").Value);
        // The free policy lists its ceilings in ordinal key order, and the list covers exactly the
        // keys of the manifest dictionary.
        Assert.Equal(free.PermissionCeilings.Select(item => item.CapabilityKey), PixAtlasFreeEntitlementManifest.PermissionCeilings.Keys.Order(StringComparer.Ordinal));
        // A draft rebuilt from the free manifest must raise no ineffective_visibility_gate issue.
        // The next test shows that issue appearing on ClusterUpdate once ClusterView is set to
        // Unavailable.
        EntitlementVersionDraftPolicy draft = Draft(PixAtlasFreeEntitlementManifest.PermissionCeilings, PixAtlasFreeEntitlementManifest.OperationalLimits);
        Assert.DoesNotContain(draft.Validate().Issues, issue => issue.Code == "ineffective_visibility_gate");
    }

    [Fact]
    public void DraftPolicyRefusesBadCeilingsAndReportsMissingRowsAndIneffectiveGates()
    {
        EntitlementVersionDraftPolicy draft = Draft(PixAtlasFreeEntitlementManifest.PermissionCeilings, PixAtlasFreeEntitlementManifest.OperationalLimits);

        // Each ceiling must be one of the capability's valid values, so ClusterCreate refuses
        // Write and OrganizationBillingView refuses Allow. An unknown key throws
        // KeyNotFoundException instead of ArgumentException.
        Assert.Throws<ArgumentException>(() => draft.SetPermissionCeiling("ClusterCreate", PermissionCeilingValue.Write));
        Assert.Throws<ArgumentException>(() => draft.SetPermissionCeiling("OrganizationBillingView", PermissionCeilingValue.Allow));
        Assert.Throws<KeyNotFoundException>(() => draft.SetPermissionCeiling("NoSuchCapability", PermissionCeilingValue.Allow));
        draft.SetPermissionCeiling("ClusterView", PermissionCeilingValue.Unavailable);
        Assert.Contains(draft.Validate().Issues, issue => issue.Code == "ineffective_visibility_gate" && issue.DescriptorKey == "ClusterUpdate");
        // Removal returns true while the row exists and false once it is already gone.
        Assert.True(draft.RemovePermissionCeiling("ClusterView"));
        Assert.False(draft.RemovePermissionCeiling("ClusterView"));
        // After this call, both a permission ceiling row and an operational limit row are absent
        // from the draft.
        Assert.True(draft.RemoveOperationalLimit(OperationalLimitKeys.JobsPerUtcMonth));

        // Publish validates the draft and throws with the error issues. Here it must report
        // exactly two errors, the missing ceiling before the missing limit.
        EntitlementPolicyValidationException refused = Assert.Throws<EntitlementPolicyValidationException>(() => draft.Publish());
        Assert.Equal(["missing_permission_ceiling", "missing_operational_limit"], refused.Errors.Select(issue => issue.Code));
    }

    [Fact]
    public void SeedsIdentitiesAndPublishedVersionsKeepTheirRules()
    {
        // Exactly five seeded definitions are expected, each with seeded provenance, and one of
        // them uses the free tier key.
        Assert.Equal(5, EntitlementDefinitionSeeds.All.Count);
        Assert.All(EntitlementDefinitionSeeds.All, seed => Assert.Equal(EntitlementDefinitionProvenance.Seeded, seed.Provenance));
        Assert.Contains(EntitlementDefinitionSeeds.All, seed => seed.Key == EntitlementDefinitionSeeds.PixAtlasFreeKey);

        PublishedEntitlementVersionPolicy policy = PixAtlasFreeEntitlementManifest.BuildPolicy();
        // Publish needs a UTC timestamp and a positive third argument. A local-kind DateTime.Now
        // throws ArgumentException, and 0 in the third position throws
        // ArgumentOutOfRangeException.
        EntitlementVersion version = EntitlementVersion.Publish(Guid.NewGuid(), Guid.NewGuid(), 1, Guid.NewGuid(), Guid.NewGuid(), Now, policy);
        Assert.Equal(policy.PermissionCeilings.Count, version.PermissionCeilings.Count);
        Assert.Throws<ArgumentException>(() => EntitlementVersion.Publish(Guid.NewGuid(), Guid.NewGuid(), 1, Guid.NewGuid(), Guid.NewGuid(), DateTime.Now, policy));
        Assert.Throws<ArgumentOutOfRangeException>(() => EntitlementVersion.Publish(Guid.NewGuid(), Guid.NewGuid(), 0, Guid.NewGuid(), Guid.NewGuid(), Now, policy));

        // Retire stores the reason trimmed and can happen only once; a second call throws
        // InvalidOperationException.
        version.Retire(Guid.NewGuid(), Now, "  superseded ");
        Assert.Equal("superseded", version.RetirementReason);
        Assert.Throws<InvalidOperationException>(() => version.Retire(Guid.NewGuid(), Now, "again"));
    }

    [Fact]
    public void CompatibilityOfTheCurrentSnapshotIsCleanAndAnOlderSnapshotReportsItsIssue()
    {
        EntitlementPolicyCatalog current = EntitlementPolicyCatalog.Current;
        // The evaluator is bound to the current catalog and checks a given snapshot against it.
        // The current catalog's own snapshot must produce no issues.
        EntitlementPolicyCompatibilityEvaluator evaluator = new(current);

        Assert.Empty(evaluator.Evaluate(current.Snapshot).Issues);

        // The older catalog has every current capability except JobsView and keeps the current
        // cleanup actions and operational limits. JobsView is therefore the only difference
        // between the two snapshots.
        EntitlementPolicyCatalog older = new(
            "older",
            1,
            new PermissionCapabilityCatalog("older", 1, current.PermissionCapabilities.Capabilities.Where(item => item.Key != "JobsView"), current.PermissionCapabilities.CleanupActions),
            current.OperationalLimits);
        EntitlementPolicyCompatibilityResult result = evaluator.Evaluate(older.Snapshot);
        EntitlementPolicyCompatibilityIssue issue = Assert.Single(result.Issues);
        Assert.Equal(("new_product_permission_missing_from_snapshot", "JobsView"), (issue.Code, issue.DescriptorKey));
        // A capability missing from the snapshot degrades the result but still lets traffic be
        // served. JobsView falls back to an Unavailable ceiling.
        Assert.True(result.HasDegradedProductCapabilities);
        Assert.True(result.CanServeTraffic);
        Assert.Equal(PermissionCeilingValue.Unavailable, result.PermissionFallbacks["JobsView"]);
    }

    [Fact]
    public void ActorSnapshotsRoundTripCanonicallyAndRefuseMismatchedOrMalformedInput()
    {
        Guid user = Guid.NewGuid();
        // The token actor has a user and two capability maximums, listed with a padded JobsView
        // key first. Its link-related fields are null.
        DurableAuthorizationActorSnapshot pat = new(1, user, PermissionActorCredentialKind.PersonalAccessToken, Guid.NewGuid(), [],
            [new(" JobsView ", PermissionAssignmentValue.Allow), new("ClusterView", PermissionAssignmentValue.Read)], null, null, null);
        // The external link actor has no user, a timestamp, the serializer's bounded policy key
        // and a link snapshot id.
        DurableAuthorizationActorSnapshot link = new(1, null, PermissionActorCredentialKind.ExternalLink, Guid.NewGuid(), [], [], Now,
            DurableAuthorizationActorSnapshotSerializer.ExternalLinkBoundedPolicyKey, Guid.NewGuid());

        string json = DurableAuthorizationActorSnapshotSerializer.Serialize(pat);
        // The round trip trims the padded key and orders the maximums by key, so ClusterView comes
        // before JobsView.
        Assert.Equal(["ClusterView", "JobsView"], DurableAuthorizationActorSnapshotSerializer.Deserialize(json).CapabilityMaximums.Select(item => item.CapabilityKey));
        // Serialize already emits canonical form, so canonicalizing its output returns the same
        // text.
        Assert.Equal(json, DurableAuthorizationActorSnapshotSerializer.Canonicalize(json));
        // Reversing the maximums before serializing still yields an equivalent document, so
        // equivalence does not depend on list order.
        Assert.True(DurableAuthorizationActorSnapshotSerializer.AreEquivalent(json, DurableAuthorizationActorSnapshotSerializer.Serialize(pat with { CapabilityMaximums = [.. pat.CapabilityMaximums.Reverse()] })));
        DurableAuthorizationActorSnapshot linkBack = DurableAuthorizationActorSnapshotSerializer.Deserialize(DurableAuthorizationActorSnapshotSerializer.Serialize(link));
        Assert.Equal(link.ExternalLinkAuthorizationSnapshotId, linkBack.ExternalLinkAuthorizationSnapshotId);

        // Validate ties fields to the credential kind. A link actor must use the bounded policy
        // key and carry no user id, and a token actor must carry no link snapshot id.
        Assert.Throws<ArgumentException>(() => DurableAuthorizationActorSnapshotSerializer.Validate(link with { BoundedPolicyKey = "other" }));
        Assert.Throws<ArgumentException>(() => DurableAuthorizationActorSnapshotSerializer.Validate(link with { UserId = user }));
        Assert.Throws<ArgumentException>(() => DurableAuthorizationActorSnapshotSerializer.Validate(pat with { ExternalLinkAuthorizationSnapshotId = Guid.NewGuid() }));
        // Malformed JSON and the literal null are both reported as ArgumentException, rather than
        // as a parser exception or a null result.
        Assert.Throws<ArgumentException>(() => DurableAuthorizationActorSnapshotSerializer.Deserialize("{not json"));
        Assert.Throws<ArgumentException>(() => DurableAuthorizationActorSnapshotSerializer.Deserialize("null"));
    }

    [Fact]
    public void ChangeEventPayloadsInvalidateEverythingByDefaultAndTakeVersionsForTheirOwnRow()
    {
        Guid organization = Guid.NewGuid();
        Guid correlation = Guid.NewGuid();
        Guid resource = Guid.NewGuid();
        // Only the required arguments are given, and the same cluster is listed twice.
        string json = PermissionChangeEventPayloadSerializer.Serialize(
            organization, "assignment_changed", correlation,
            affectedResources: [new("Cluster", resource), new("Cluster", resource)]);

        PermissionChangeEventPayload payload = PermissionChangeEventPayloadSerializer.Deserialize(json);
        // With no hints given, both invalidation hints default to true. The duplicate resource is
        // collapsed into a single entry.
        Assert.Equal(new PermissionChangeSafeInvalidationHints(true, true), payload.InvalidationHints);
        Assert.Single(payload.AffectedResources);
        // WithAuthorizationVersions stamps permission version 7 and policy version 3 into an
        // existing payload. It first checks that the organization, event type and correlation id
        // match the payload, so a different event type is refused.
        PermissionChangeEventPayload finalized = PermissionChangeEventPayloadSerializer.Deserialize(
            PermissionChangeEventPayloadSerializer.WithAuthorizationVersions(json, organization, "assignment_changed", correlation, 7, 3));
        Assert.Equal((7L, 3L), (finalized.PermissionVersion!.Value, finalized.PolicyVersion!.Value));

        Assert.Throws<ArgumentException>(() => PermissionChangeEventPayloadSerializer.WithAuthorizationVersions(json, organization, "other", correlation, 7, 3));
        // Truncated JSON and an empty organization id both throw ArgumentException.
        Assert.Throws<ArgumentException>(() => PermissionChangeEventPayloadSerializer.Deserialize("{\"schemaVersion\":"));
        Assert.Throws<ArgumentException>(() => PermissionChangeEventPayloadSerializer.Serialize(Guid.Empty, "assignment_changed", correlation));
    }

    [Fact]
    public void StorageClassificationsResolveEachFamilyUnderAStableDigest()
    {
        // Resolving a kind and fetching by key return the same instance, so each classification
        // exists once in the catalog.
        Assert.Equal(OrganizationStorageClassificationTarget.Document, OrganizationStorageClassificationCatalog.Resolve(ArtifactKind.Document).Target);
        Assert.Equal("file-artifact.texture", OrganizationStorageClassificationCatalog.Resolve(ArtifactKind.Texture).Key);
        Assert.Same(OrganizationStorageClassificationCatalog.Resolve(ArtifactKind.Texture), OrganizationStorageClassificationCatalog.GetByKey("file-artifact.texture"));
        Assert.Contains(ArtifactKind.BrandingAsset, OrganizationStorageClassificationCatalog.DocumentArtifactKinds);
        Assert.Throws<KeyNotFoundException>(() => OrganizationStorageClassificationCatalog.GetByKey("unknown"));
        // The expected digest is rebuilt here from each entry: key, integer target, integer
        // accounting role, source and rationale joined by pipes, with entries joined by newlines,
        // hashed with SHA-256 and written as lowercase hex. Adding, reordering or editing any
        // catalog entry changes Sha256, and so does changing the field order or separators here.
        string canonical = string.Join('\n', OrganizationStorageClassificationCatalog.All.Select(item =>
            $"{item.Key}|{(int)item.Target}|{(int)item.AccountingRole}|{item.Source}|{item.Rationale}"));
        Assert.Equal(Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(canonical))).ToLowerInvariant(), OrganizationStorageClassificationCatalog.Sha256);
    }

    [Fact]
    public void PersonalAccessTokenScopesLeaveOutTokenUseAndNone()
    {
        PersonalAccessTokenScopeCatalog scopes = PersonalAccessTokenScopeCatalog.Current;

        // The token scope catalog leaves out token use itself, so it has one capability fewer than
        // the permission catalog. It accepts Read as a maximum for ClusterView but not None, and
        // it refuses Write for ClusterCreate.
        Assert.False(scopes.TryGet("PersonalAccessTokensUse", out _));
        Assert.True(scopes.AcceptsMaximum("ClusterView", PermissionAssignmentValue.Read));
        Assert.False(scopes.AcceptsMaximum("ClusterView", PermissionAssignmentValue.None));
        Assert.False(scopes.AcceptsMaximum("ClusterCreate", PermissionAssignmentValue.Write));
        Assert.Equal(PermissionCapabilityCatalog.Current.Capabilities.Count - 1, scopes.Capabilities.Count);
    }

    /// <summary>
    /// Each case must be refused: a parent segment, a current-directory segment, separators only,
    /// and blank text.
    /// </summary>
    [Theory]
    [InlineData("a/../b")]
    [InlineData("./a")]
    [InlineData("///")]
    [InlineData(" ")]
    public void DocumentPathsRefuseTraversalAndEmptyPaths(string path)
    {
        Assert.Throws<ArgumentException>(() => PermissionDocumentPath.Parse(path));
    }

    [Fact]
    public void DocumentPathsNormalizeAndConvergenceNeedsReceiptsOnlyForTerminalSurfaces()
    {
        // Parsing trims whitespace, turns backslashes into forward slashes, collapses repeated
        // separators, and drops the leading and trailing separators.
        Assert.Equal("plans/2026/site", PermissionDocumentPath.Parse(" \\plans//2026/site/ ").Value);
        // A path of 201 characters is over the length limit.
        Assert.Throws<ArgumentException>(() => PermissionDocumentPath.Parse(new string('a', 201)));
        // The Search surface needs a terminal receipt to count as converged, while the Evaluator
        // does not. An undefined surface value throws rather than returning false.
        Assert.True(PermissionProjectionConvergencePolicy.RequiresTerminalReceipt(PermissionProjectionSurface.Search));
        Assert.False(PermissionProjectionConvergencePolicy.RequiresTerminalReceipt(PermissionProjectionSurface.Evaluator));
        Assert.Throws<ArgumentOutOfRangeException>(() => PermissionProjectionConvergencePolicy.RequiresTerminalReceipt((PermissionProjectionSurface)99));
    }

    [Fact]
    public void CheckpointIsReusedOnlyForTheSameScriptVersionPipelineAndInput()
    {
        (Job job, PipelineScript script, PipelineCheckpoint checkpoint) = CompatibleCheckpoint();

        Assert.True(PipelineCheckpointCompatibility.IsCompatible(job, script, checkpoint));
        // A different script with a new id, version 4 and no image digest must still accept this
        // checkpoint. The version checks below run against the original script.
        Assert.True(PipelineCheckpointCompatibility.IsCompatible(job, new PipelineScript { Id = Guid.NewGuid(), Version = 4, Pipeline = "pix", RuntimeContractVersion = "v1" }, checkpoint));
        // Neither "4" nor "+3" matches script version 3, so "+3" is not treated as equal to 3.
        checkpoint.PipelineVersion = "4";
        Assert.False(PipelineCheckpointCompatibility.IsCompatible(job, script, checkpoint));
        checkpoint.PipelineVersion = "+3";
        Assert.False(PipelineCheckpointCompatibility.IsCompatible(job, script, checkpoint));
    }

    [Fact]
    public void CheckpointIsNotReusedWithOtherParametersOrInput()
    {
        (Job job, PipelineScript script, PipelineCheckpoint checkpoint) = CompatibleCheckpoint();

        // Each block changes one field: the parameters, the estimated input bytes, or the
        // checkpoint image digest. The helper is called again before each change so only one field
        // differs from the compatible case.
        job.ParametersJson = "{\"quality\":\"low\"}";
        Assert.False(PipelineCheckpointCompatibility.IsCompatible(job, script, checkpoint));
        (job, script, checkpoint) = CompatibleCheckpoint();
        job.EstimatedInputBytes = 2048;
        Assert.False(PipelineCheckpointCompatibility.IsCompatible(job, script, checkpoint));
        (job, script, checkpoint) = CompatibleCheckpoint();
        checkpoint.ImageDigest = "sha256:other";
        Assert.False(PipelineCheckpointCompatibility.IsCompatible(job, script, checkpoint));
    }

    /// <summary>
    /// Builds a matching trio. The pipeline names and the image digests differ only in case, and
    /// the trio is still compatible, so those comparisons ignore case.
    /// </summary>
    private static (Job, PipelineScript, PipelineCheckpoint) CompatibleCheckpoint()
    {
        Job job = new() { Pipeline = "PIX", ParametersJson = "{\"quality\":\"high\"}", InputBundleId = Guid.NewGuid(), EstimatedInputBytes = 1024 };
        PipelineScript script = new() { Id = Guid.NewGuid(), Version = 3, Pipeline = "pix", ImageDigest = "SHA256:ABC", RuntimeContractVersion = "v1" };
        // The parameter fingerprint is the hash of the job's parameter JSON. The input fingerprint
        // hashes the bundle id in N format, two pipes and 1024; raising the job's estimated bytes
        // to 2048 then breaks the match.
        PipelineCheckpoint checkpoint = new()
        {
            Pipeline = "pix",
            PipelineScriptId = script.Id,
            PipelineVersion = "3",
            ImageDigest = "sha256:abc",
            RuntimeContractVersion = "v1",
            InputBundleId = job.InputBundleId,
            ParameterFingerprint = Sha256(job.ParametersJson),
            InputFingerprint = Sha256($"{job.InputBundleId:N}||1024")
        };
        return (job, script, checkpoint);
    }

    /// <summary>
    /// Returns the lowercase hex SHA-256 of the value's UTF-8 bytes.
    /// </summary>
    private static string Sha256(string value) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();

    /// <summary>
    /// Starts a draft against the current policy catalog and sets every ceiling and limit from the
    /// dictionaries. Each Set call validates its input, so an invalid manifest entry throws here.
    /// </summary>
    private static EntitlementVersionDraftPolicy Draft(
        IReadOnlyDictionary<string, PermissionCeilingValue> ceilings,
        IReadOnlyDictionary<string, OperationalLimitValue> limits)
    {
        EntitlementVersionDraftPolicy draft = new(EntitlementPolicyCatalog.Current);
        foreach ((string key, PermissionCeilingValue value) in ceilings)
        {
            draft.SetPermissionCeiling(key, value);
        }

        foreach ((string key, OperationalLimitValue value) in limits)
        {
            draft.SetOperationalLimit(key, value);
        }

        return draft;
    }

    /// <summary>
    /// Returns a minimal binary descriptor: values None and Allow, organization scope and context
    /// only, and no gate rules. Only the key and the dependencies vary between calls.
    /// </summary>
    private static PermissionCapabilityDescriptor Capability(string key, IEnumerable<PermissionCapabilityDependencyRule>? dependencies = null) => new(
        Key: key,
        AssignmentValueFamily: PermissionAssignmentValueFamily.Binary,
        ValidAssignmentValues: [PermissionAssignmentValue.None, PermissionAssignmentValue.Allow],
        ValidAssignmentScopes: [new(PermissionAssignmentScopeType.Organization)],
        ValidEvaluationContexts: [PermissionEvaluationContextType.Organization],
        HierarchyMode: PermissionHierarchyMode.OrganizationOnly,
        ActionRules: null,
        CapabilityGateRules: [],
        RequiresActiveServiceForAssigneeUse: true,
        IsAdministrative: false,
        EntitlementControllable: true,
        CeilingType: PermissionCeilingType.Binary,
        IsExactTargetCleanup: false,
        GrantsDiscovery: true,
        CapabilityDependencies: dependencies);
}
