/*
 * Classifies every kind of stored or staged object an organization can produce. Each is billable
 * to the Document or Bundle pool, a reservation on one of those pools, or non-billable with an
 * accounting role, and each entry records where the family is found and why. Three enum-keyed
 * tables (artifact kinds, upload kinds, background task types) and a list of other families are
 * built first. The static constructor then rejects any enum member left unclassified or any
 * repeated key, merges everything into one ordinally sorted list, and fingerprints it with
 * SHA-256. Callers look entries up by enum value or by key, and read the pool membership sets
 * derived from the artifact table.
 */
using System.Collections.Frozen;
using System.Collections.ObjectModel;
using System.Text;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Authorization;

/// <summary>Machine-readable classification of every reviewed durable or reserved object family.</summary>
public static class OrganizationStorageClassificationCatalog
{
    public const string Identity = "alralix.organization-storage-classification";
    public const int SchemaVersion = 1;

    /// <summary>
    /// Every artifact kind is billed as a durable object. Of the nine entries, Document and
    /// BrandingAsset charge the Document pool and the other seven charge the Bundle pool.
    /// </summary>
    private static readonly IReadOnlyDictionary<ArtifactKind, OrganizationStorageObjectClassification> ArtifactClassifications =
        new ReadOnlyDictionary<ArtifactKind, OrganizationStorageObjectClassification>(
        new Dictionary<ArtifactKind, OrganizationStorageObjectClassification>
        {
            [ArtifactKind.CaptureUpload] = Billable("file-artifact.capture-upload", OrganizationStorageClassificationTarget.Bundle, "CaptureUpload",
                "Raw capture inputs are durable Bundle source data."),
            [ArtifactKind.RenderSettings] = Billable("file-artifact.render-settings", OrganizationStorageClassificationTarget.Bundle, "RenderSettings",
                "Render settings are durable Bundle inputs."),
            [ArtifactKind.RenderOutputModel] = Billable("file-artifact.render-output", OrganizationStorageClassificationTarget.Bundle, "RenderOutputModel",
                "Rendered outputs are durable Bundle data."),
            [ArtifactKind.Document] = Billable("file-artifact.document", OrganizationStorageClassificationTarget.Document, "Document",
                "Document artifacts are charged to the Document pool."),
            [ArtifactKind.Texture] = Billable("file-artifact.texture", OrganizationStorageClassificationTarget.Bundle, "Texture",
                "Textures are durable Bundle payloads."),
            [ArtifactKind.Reference] = Billable("file-artifact.reference", OrganizationStorageClassificationTarget.Bundle, "Reference",
                "Reference inputs are durable Bundle payloads."),
            [ArtifactKind.BrandingAsset] = Billable("file-artifact.branding-asset", OrganizationStorageClassificationTarget.Document, "BrandingAsset",
                "Organization branding stored as FileArtifact remains in the Document pool."),
            [ArtifactKind.VolumeCalculationInput] = Billable("file-artifact.volume-calculation-input", OrganizationStorageClassificationTarget.Bundle, "VolumeCalculationInput",
                "Immutable bounded geometry evaluated for a volume result is durable Bundle-derived evidence."),
            [ArtifactKind.VolumeCalculationEvidence] = Billable("file-artifact.volume-calculation-evidence", OrganizationStorageClassificationTarget.Bundle, "VolumeCalculationEvidence",
                "Immutable volume result manifests are durable Bundle-derived evidence.")
        });

    /// <summary>
    /// Upload kinds never produce billable entries here. Each one reserves space in the pool its
    /// bytes target: the three document uploads reserve Document space and the four bundle-side
    /// uploads reserve Bundle space.
    /// </summary>
    private static readonly IReadOnlyDictionary<ObjectUploadKind, OrganizationStorageObjectClassification> UploadClassifications =
        new ReadOnlyDictionary<ObjectUploadKind, OrganizationStorageObjectClassification>(
        new Dictionary<ObjectUploadKind, OrganizationStorageObjectClassification>
        {
            [ObjectUploadKind.ClusterDocument] = Reservation("upload-staging.cluster-document", OrganizationStorageClassificationTarget.Document, "ClusterDocument"),
            [ObjectUploadKind.LocationDocument] = Reservation("upload-staging.location-document", OrganizationStorageClassificationTarget.Document, "LocationDocument"),
            [ObjectUploadKind.OrganizationDocument] = Reservation("upload-staging.organization-document", OrganizationStorageClassificationTarget.Document, "OrganizationDocument"),
            [ObjectUploadKind.BundleFile] = Reservation("upload-staging.bundle-file", OrganizationStorageClassificationTarget.Bundle, "BundleFile"),
            [ObjectUploadKind.BundleFiles] = Reservation("upload-staging.bundle-files", OrganizationStorageClassificationTarget.Bundle, "BundleFiles"),
            [ObjectUploadKind.BundleArchive] = Reservation("upload-staging.bundle-archive", OrganizationStorageClassificationTarget.Bundle, "BundleArchive"),
            [ObjectUploadKind.VolumeCalculationInput] = Reservation("upload-staging.volume-calculation-input", OrganizationStorageClassificationTarget.Bundle, "VolumeCalculationInput")
        });

    /// <summary>
    /// Most task types are expected to leave no durable object of their own, so they get generated
    /// keys through NoOutput. The three explicit Excluded entries do produce output, but it is
    /// either a rebuildable cache or an alias of an already billed FileArtifact, so counting it
    /// would bill the same bytes twice.
    /// </summary>
    private static readonly IReadOnlyDictionary<BackgroundTaskType, OrganizationStorageObjectClassification> BackgroundTaskClassifications =
        new ReadOnlyDictionary<BackgroundTaskType, OrganizationStorageObjectClassification>(
        new Dictionary<BackgroundTaskType, OrganizationStorageObjectClassification>
        {
            [BackgroundTaskType.BundleZipCleanupAll] = NoOutput("BundleZipCleanupAll"),
            [BackgroundTaskType.DocumentFolderZip] = Excluded("background-task.document-folder-zip", OrganizationStorageAccountingRole.DerivedCache, "DocumentFolderZip",
                "Generated download ZIPs are bounded derived caches and are not billed twice with their Documents."),
            [BackgroundTaskType.SearchIndexDocument] = NoOutput("SearchIndexDocument"),
            [BackgroundTaskType.SearchBackfillDocuments] = NoOutput("SearchBackfillDocuments"),
            [BackgroundTaskType.ChatSyncContext] = NoOutput("ChatSyncContext"),
            [BackgroundTaskType.OrganizationDerivedProvisioning] = NoOutput("OrganizationDerivedProvisioning"),
            [BackgroundTaskType.BundleArchiveImport] = NoOutput("BundleArchiveImport"),
            [BackgroundTaskType.ReportGeneratePdf] = Excluded("background-task.report-pdf-alias", OrganizationStorageAccountingRole.DuplicateReference, "ReportGeneratePdf",
                "The output metadata aliases the billed Document FileArtifact and must not be counted twice."),
            [BackgroundTaskType.SearchBackfillAssets] = NoOutput("SearchBackfillAssets"),
            [BackgroundTaskType.SearchSyncAsset] = NoOutput("SearchSyncAsset"),
            [BackgroundTaskType.GenerateDocumentThumbnail] = NoOutput("GenerateDocumentThumbnail"),
            [BackgroundTaskType.FinalizeObjectUploadSession] = NoOutput("FinalizeObjectUploadSession"),
            [BackgroundTaskType.IndexArtifactImageMetadata] = NoOutput("IndexArtifactImageMetadata"),
            [BackgroundTaskType.IndexModelSpatialData] = NoOutput("IndexModelSpatialData"),
            [BackgroundTaskType.CalculateAnnotationVolume] = Excluded("background-task.calculate-annotation-volume", OrganizationStorageAccountingRole.DuplicateReference, "CalculateAnnotationVolume",
                "The task output aliases the billed VolumeCalculationEvidence FileArtifact and is not counted twice.")
        });

    /// <summary>
    /// These families are not keyed by any of the three enums, and all are non-billable. Their
    /// Source strings name the persisted field or service where such objects live, or describe
    /// unreferenced storage. Nothing checks this list for completeness; only the key-uniqueness
    /// check in the static constructor applies to it.
    /// </summary>
    private static readonly IReadOnlyList<OrganizationStorageObjectClassification> OtherClassifications = Array.AsReadOnly([
        Excluded("artifact-bundle.prepared-zip", OrganizationStorageAccountingRole.DerivedCache, "ArtifactBundle.ZipBucket/ZipObjectKey",
            "Prepared Bundle ZIPs are reproducible download caches and are not billed twice with Bundle artifacts."),
        Excluded("artifact-thumbnail.small", OrganizationStorageAccountingRole.DerivedCache, "ArtifactThumbnailService:small",
            "Generated thumbnails are reproducible internal derivatives."),
        Excluded("artifact-thumbnail.medium", OrganizationStorageAccountingRole.DerivedCache, "ArtifactThumbnailService:medium",
            "Generated thumbnails are reproducible internal derivatives."),
        Excluded("collaborative-document.snapshot", OrganizationStorageAccountingRole.DerivedCache, "CollaborativeDocumentSnapshot.Bucket/ObjectKey",
            "Collaboration snapshots are internal revision-state derivatives; published Documents are billed as FileArtifacts."),
        Excluded("job.pipeline-log-file", OrganizationStorageAccountingRole.PlatformOrAccountObject, "JobPipelineLogFile.Bucket/ObjectKey",
            "Pipeline logs are operational diagnostics."),
        Excluded("job.runtime-log-archive", OrganizationStorageAccountingRole.PlatformOrAccountObject, "Job.RuntimeLogArchiveBucket/RuntimeLogArchiveObjectKey",
            "Runtime archives are operational diagnostics."),
        Excluded("job-attempt.runtime-log-archive", OrganizationStorageAccountingRole.DuplicateReference,
            "JobExecutionAttempt.RuntimeLogArchiveBucket/RuntimeLogArchiveObjectKey",
            "Attempt metadata may reference the same internal runtime archive and is never billed twice."),
        Excluded("user.profile-picture", OrganizationStorageAccountingRole.PlatformOrAccountObject, "User.ProfilePictureBucket/ProfilePictureObjectKey",
            "Profile pictures are account assets, not organization Document or Bundle data."),
        Excluded("pipeline-script.object", OrganizationStorageAccountingRole.PlatformOrAccountObject, "PipelineScript.Bucket/ObjectKey",
            "Pipeline packages are platform registry assets rather than organization content."),
        Excluded("object-store.unreferenced-residue", OrganizationStorageAccountingRole.UnreferencedResidue,
            "Object storage inventory without a persisted reference",
            "Unreferenced residue is never silently billed and blocks finite-limit readiness until reviewed or cleaned.")
    ]);

    /// <summary>
    /// Set once in the static constructor to the union of all four sources, sorted by key with
    /// ordinal comparison. As a result the order, and therefore Sha256, does not depend on culture
    /// or on dictionary enumeration order.
    /// </summary>
    public static IReadOnlyList<OrganizationStorageObjectClassification> All { get; }

    /// <summary>
    /// Lowercase hex SHA-256 of the canonical text built from All. Any change to a key, source,
    /// rationale, or the numeric value of a target or role changes it. Renaming an enum member
    /// without changing its number does not.
    /// </summary>
    public static string Sha256 { get; }
    /// <summary>
    /// Static field initializers run in textual order before the static constructor body, so the
    /// artifact table already exists here. With the current table this set holds Document and
    /// BrandingAsset.
    /// </summary>
    public static IReadOnlySet<ArtifactKind> DocumentArtifactKinds { get; } =
        ArtifactClassifications.Where(item => item.Value.Target == OrganizationStorageClassificationTarget.Document)
            .Select(item => item.Key).ToFrozenSet();

    /// <summary>
    /// Holds the seven artifact kinds whose classification targets the Bundle pool. A kind with any
    /// other target would appear in neither set.
    /// </summary>
    public static IReadOnlySet<ArtifactKind> BundleArtifactKinds { get; } =
        ArtifactClassifications.Where(item => item.Value.Target == OrganizationStorageClassificationTarget.Bundle)
            .Select(item => item.Key).ToFrozenSet();

    /// <summary>
    /// An exception thrown here makes the runtime raise TypeInitializationException on first use of
    /// the class, and every later access fails the same way. So an unclassified enum member stops
    /// the application wherever the catalog is first touched.
    /// </summary>
    static OrganizationStorageClassificationCatalog()
    {
        // Completeness is checked both ways: a new enum member without a table entry fails, and so
        // does a table key that is not a defined enum value.
        EnsureComplete(ArtifactClassifications.Keys, Enum.GetValues<ArtifactKind>(), nameof(ArtifactKind));
        EnsureComplete(UploadClassifications.Keys, Enum.GetValues<ObjectUploadKind>(), nameof(ObjectUploadKind));
        EnsureComplete(BackgroundTaskClassifications.Keys, Enum.GetValues<BackgroundTaskType>(), nameof(BackgroundTaskType));
        // Sorting happens before the duplicate check and the hash, which fixes the canonical order
        // both of them rely on.
        var all = ArtifactClassifications.Values.Concat<OrganizationStorageObjectClassification>(UploadClassifications.Values)
            .Concat(BackgroundTaskClassifications.Values).Concat(OtherClassifications)
            .OrderBy(item => item.Key, StringComparer.Ordinal).ToArray();
        // Keys must be unique across all four sources, not just within one table. For example, a
        // NoOutput entry for DocumentFolderZip would generate background-task.document-folder-zip,
        // the same key as its explicit Excluded entry, and would fail here.
        if (all.Select(item => item.Key).Distinct(StringComparer.Ordinal).Count() != all.Length)
        {
            throw new InvalidOperationException("Organization storage classification keys must be unique.");
        }
        All = Array.AsReadOnly(all);
        // Each line is key|target|role|source|rationale with enums written as integers. Lines are
        // joined by a single newline with no trailing one, and the text is UTF-8 encoded before
        // hashing.
        var canonical = string.Join('\n', all.Select(item =>
            $"{item.Key}|{(int)item.Target}|{(int)item.AccountingRole}|{item.Source}|{item.Rationale}"));
        Sha256 = Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(canonical))).ToLowerInvariant();
    }

    /// <summary>
    /// The static constructor has proved every defined ArtifactKind has an entry. So the throw is
    /// reached only for a value outside the enum's defined members, such as an integer cast to the
    /// enum.
    /// </summary>
    public static OrganizationStorageObjectClassification Resolve(ArtifactKind kind)
    {
        return ArtifactClassifications.TryGetValue(kind, out var value)
            ? value
            : throw new InvalidOperationException($"Artifact kind '{kind}' has no storage classification.");
    }

    /// <summary>
    /// Same rule as the artifact overload: the throw is reached only for an undefined
    /// ObjectUploadKind value.
    /// </summary>
    public static OrganizationStorageObjectClassification Resolve(ObjectUploadKind kind)
    {
        return UploadClassifications.TryGetValue(kind, out var value)
            ? value
            : throw new InvalidOperationException($"Upload kind '{kind}' has no storage classification.");
    }

    /// <summary>
    /// Same rule again: the throw is reached only for an undefined BackgroundTaskType value.
    /// </summary>
    public static OrganizationStorageObjectClassification Resolve(BackgroundTaskType type)
    {
        return BackgroundTaskClassifications.TryGetValue(type, out var value)
            ? value
            : throw new InvalidOperationException($"Background task type '{type}' has no storage classification.");
    }

    /// <summary>
    /// Performs a linear, case-sensitive ordinal search over All. A null or unknown key matches
    /// nothing and raises KeyNotFoundException rather than returning null.
    /// </summary>
    public static OrganizationStorageObjectClassification GetByKey(string key)
    {
        return All.FirstOrDefault(item => string.Equals(item.Key, key, StringComparison.Ordinal))
            ?? throw new KeyNotFoundException($"Storage object family '{key}' is not classified.");
    }

    /// <summary>
    /// Billable entries always carry the DurableObject role. Their Source is built from the
    /// FileArtifact discriminator, for example "FileArtifact.Kind=Texture".
    /// </summary>
    private static OrganizationStorageObjectClassification Billable(string key, OrganizationStorageClassificationTarget target, string discriminator, string rationale)
    {
        return new(key, target, OrganizationStorageAccountingRole.DurableObject, $"FileArtifact.Kind={discriminator}", rationale);
    }

    /// <summary>
    /// Every reservation shares one rationale and a Source naming both the upload ticket and
    /// session file records. Entries therefore differ only by key, target and discriminator.
    /// </summary>
    private static OrganizationStorageObjectClassification Reservation(string key, OrganizationStorageClassificationTarget target, string discriminator)
    {
        return new(key, target, OrganizationStorageAccountingRole.ActiveReservation,
            $"DirectObjectUploadTicket/ObjectUploadSessionFile.Kind={discriminator}",
            "Staged upload bytes reserve the target pool until commit or release.");
    }

    /// <summary>
    /// Non-billable entries always target InternalNonBillable; the role argument records why each
    /// one is excluded.
    /// </summary>
    private static OrganizationStorageObjectClassification Excluded(string key, OrganizationStorageAccountingRole accountingRole, string source, string rationale)
    {
        return new(key, OrganizationStorageClassificationTarget.InternalNonBillable, accountingRole, source, rationale);
    }

    /// <summary>
    /// Derives the key from the enum name. For example, SearchBackfillAssets becomes
    /// background-task.search-backfill-assets, with Source
    /// BackgroundTask.Type=SearchBackfillAssets.
    /// </summary>
    private static OrganizationStorageObjectClassification NoOutput(string discriminator)
    {
        return Excluded($"background-task.{ToKebabCase(discriminator)}", OrganizationStorageAccountingRole.NoDurableOutputExpected,
            $"BackgroundTask.Type={discriminator}",
            "This task type has no independent durable object; any unexpected output remains non-billable and blocks review.");
    }

    /// <summary>
    /// Inserts a hyphen before every uppercase letter except the first and lowercases everything
    /// with invariant culture. Acronyms split per letter, so an input like PDF would give p-d-f.
    /// Digits and existing separators are copied unchanged.
    /// </summary>
    private static string ToKebabCase(string value)
    {
        var builder = new StringBuilder(value.Length + 8);
        for (var index = 0; index < value.Length; index++)
        {
            var character = value[index];
            // The index > 0 test stops a leading capital from producing a leading hyphen, so
            // ChatSyncContext gives chat-sync-context.
            if (index > 0 && char.IsUpper(character))
            {
                builder.Append('-');
            }
            builder.Append(char.ToLowerInvariant(character));
        }
        return builder.ToString();
    }

    /// <summary>
    /// Compares as sets, so ordering and repeated values in either collection do not matter.
    /// Enum.GetValues listing aliased members twice therefore causes no failure.
    /// </summary>
    private static void EnsureComplete<T>(IEnumerable<T> classified, IReadOnlyCollection<T> defined, string sourceName) where T : struct, Enum
    {
        if (!classified.ToHashSet().SetEquals(defined))
        {
            throw new InvalidOperationException($"{sourceName} storage classification is incomplete.");
        }
    }
}
