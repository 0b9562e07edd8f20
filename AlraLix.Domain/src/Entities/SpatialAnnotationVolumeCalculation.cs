/*
 * Records one volume calculation run against an annotation's volume definition. The run pins its
 * source artifact and exactly one of two input kinds: legacy PXVS columns or indexed model
 * geometry columns, with per-chunk pins. It also holds the status, diagnostics, scalar results and
 * timestamps of the run. GetSourcePin, GetInputPin and GetIndexedGeometryPin rebuild pin value
 * objects from the flat columns, and the two input-pin getters throw when InputMode or field
 * presence does not match. ValidateInputPins enforces that only the group selected by InputMode is
 * populated and well formed. The chunk pin's Validate checks each chunk's evidence fields, and
 * every digest check compares length only.
 */
using AlraLix.Domain.Enums;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Entities;

public class SpatialAnnotationVolumeCalculation
{
    /// <summary>
    /// Digest, bucket and object-key limits reuse the definition's constants, so the calculation,
    /// the chunk pins and the definition share one set of bounds.
    /// </summary>
    public const int DigestMaxLength = SpatialAnnotationVolumeDefinition.DigestMaxLength;
    public const int AlgorithmVersionMaxLength = 80;
    public const int IdempotencyKeyMaxLength = 128;
    public const int UserSafeMessageMaxLength = 500;
    public const int BucketMaxLength = SpatialAnnotationVolumeDefinition.BucketMaxLength;
    public const int ObjectKeyMaxLength = SpatialAnnotationVolumeDefinition.ObjectKeyMaxLength;
    public const int GeometryIndexVersionMaxLength = 64;
    public const int SidecarFormatVersionMaxLength = 64;
    public Guid Id { get; set; }
    public Guid SpatialAnnotationId { get; set; }
    public SpatialAnnotationVolumeDefinition VolumeDefinition { get; set; } = null!;
    public Guid SpatialLocationId { get; set; }
    public Guid OrganizationId { get; set; }
    public Guid InitiatingUserId { get; set; }
    public int DefinitionRevision { get; set; }
    public Guid SourceBundleId { get; set; }
    public Guid SourceArtifactId { get; set; }
    public int SourceArtifactVersion { get; set; }
    public string SourceArtifactChecksumSha256 { get; set; } = string.Empty;
    public long SourceArtifactSizeBytes { get; set; }
    public string SourceBucket { get; set; } = string.Empty;
    public string SourceObjectKey { get; set; } = string.Empty;
    /// <summary>
    /// Selects which input column group must be filled; ValidateInputPins rejects rows whose
    /// populated columns disagree with this value.
    /// </summary>
    public VolumeCalculationInputMode InputMode { get; set; }
    /// <summary>
    /// The five Input* columns form the legacy group. In LegacyPxvs mode all five must be set and
    /// valid, and in indexed mode all five must be null.
    /// </summary>
    public Guid? InputArtifactId { get; set; }
    public FileArtifact? InputArtifact { get; set; }
    public string? InputChecksumSha256 { get; set; }
    public int? InputSchemaVersion { get; set; }
    public long? InputCompressedSizeBytes { get; set; }
    public long? InputUncompressedSizeBytes { get; set; }
    /// <summary>
    /// The indexed group runs from here through GeometrySidecarFormatVersion. It is required in
    /// IndexedModelGeometry mode and must be entirely null in LegacyPxvs mode.
    /// </summary>
    public Guid? ModelSpatialIndexRunId { get; set; }
    public string? GeometryIndexVersion { get; set; }
    public string? GeometryIndexDigestSha256 { get; set; }
    public string? ModelArtifactSetDigestSha256 { get; set; }
    public List<VolumeModelArtifactPin>? ModelArtifactPins { get; set; }
    public string? GeometrySidecarFormatVersion { get; set; }
    public ICollection<SpatialAnnotationVolumeCalculationChunkPin> SelectedGeometryChunks { get; set; } =
        new List<SpatialAnnotationVolumeCalculationChunkPin>();
    /// <summary>
    /// Must be null in legacy mode because indexedAbsent includes it. In indexed mode it is
    /// optional, but when set it must be 64 characters long.
    /// </summary>
    public string? DecodedGeometryDigestSha256 { get; set; }
    public string TransformDigestSha256 { get; set; } = string.Empty;
    public VolumeCoordinateFrame CoordinateFrame { get; set; }
    public VolumeReferenceSurface ReferenceSurface { get; set; }
    public string AlgorithmVersion { get; set; } = string.Empty;
    public VolumeCalculationAssurance Assurance { get; set; }
    public string InitiatingActorSnapshotJson { get; set; } = string.Empty;
    public string IdempotencyKey { get; set; } = string.Empty;
    public string RequestFingerprintSha256 { get; set; } = string.Empty;
    public string DefinitionDigestSha256 { get; set; } = string.Empty;
    public Guid BackgroundTaskId { get; set; }
    public BackgroundTask BackgroundTask { get; set; } = null!;
    public VolumeCalculationStatus Status { get; set; }
    public string? UserSafeMessage { get; set; }
    public List<VolumeDiagnosticCode> DiagnosticCodes { get; set; } = [];
    public double? ProjectedAreaSquareMetres { get; set; }
    public double? CoveredAreaSquareMetres { get; set; }

    /// <summary>
    /// 0..1 fraction of the definition's projected boundary covered by valid source geometry.
    /// This is distinct from triangle/surface-area coverage; it is deliberately scale-independent.
    /// </summary>
    public double? CoverageRatio { get; set; }
    /// <summary>
    /// Cut, fill and net stay null until a result exists; GetScalarResult needs all of them plus
    /// the three area and coverage values.
    /// </summary>
    public double? CutCubicMetres { get; set; }
    public double? FillCubicMetres { get; set; }
    public double? NetCubicMetres { get; set; }
    public List<VolumePoint3D> CoverageGapPoints { get; set; } = [];
    public Guid? EvidenceArtifactId { get; set; }
    public FileArtifact? EvidenceArtifact { get; set; }
    public string? EvidenceChecksumSha256 { get; set; }
    public DateTime QueuedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public DateTime? CancellationRequestedAtUtc { get; set; }

    /// <summary>
    /// Reconstructs the immutable source pin captured with this calculation.
    /// </summary>
    public VolumeSourcePin GetSourcePin() => new(
        SourceBundleId,
        SourceArtifactId,
        SourceArtifactVersion,
        SourceArtifactChecksumSha256,
        SourceArtifactSizeBytes,
        SourceBucket,
        SourceObjectKey);

    /// <summary>
    /// Reconstructs the immutable PXVS input pin captured with legacy calculations.
    /// </summary>
    public VolumeInputPin GetInputPin()
    {
        // Checks only mode and presence, not values. For example, a LegacyPxvs row with
        // InputSchemaVersion 0 builds a pin here but fails ValidateInputPins.
        if (InputMode != VolumeCalculationInputMode.LegacyPxvs ||
            !InputArtifactId.HasValue ||
            InputChecksumSha256 is null ||
            !InputSchemaVersion.HasValue ||
            !InputCompressedSizeBytes.HasValue ||
            !InputUncompressedSizeBytes.HasValue)
        {
            throw new InvalidOperationException("The calculation does not have legacy PXVS input pins.");
        }
        return new VolumeInputPin(
            InputArtifactId.Value,
            InputChecksumSha256,
            InputSchemaVersion.Value,
            InputCompressedSizeBytes.Value,
            InputUncompressedSizeBytes.Value);
    }

    /// <summary>
    /// Reconstructs the immutable published-model geometry pins captured with indexed calculations.
    /// </summary>
    public VolumeIndexedGeometryPin GetIndexedGeometryPin()
    {
        // Presence-only check like GetInputPin: an empty ModelArtifactPins list passes here,
        // although ValidateInputPins requires at least one pin. DecodedGeometryDigestSha256 is not
        // part of this pin.
        if (InputMode != VolumeCalculationInputMode.IndexedModelGeometry ||
            !ModelSpatialIndexRunId.HasValue ||
            GeometryIndexVersion is null ||
            GeometryIndexDigestSha256 is null ||
            ModelArtifactSetDigestSha256 is null ||
            ModelArtifactPins is null ||
            GeometrySidecarFormatVersion is null)
        {
            throw new InvalidOperationException("The calculation does not have indexed geometry pins.");
        }
        return new VolumeIndexedGeometryPin(
            ModelSpatialIndexRunId.Value,
            GeometryIndexVersion,
            GeometryIndexDigestSha256,
            ModelArtifactSetDigestSha256,
            ModelArtifactPins,
            GeometrySidecarFormatVersion);
    }

    /// <summary>
    /// Throws InvalidOperationException unless the column groups match InputMode. It computes four
    /// flags, then picks the applicable pair by mode.
    /// </summary>
    public void ValidateInputPins()
    {
        // True if even one legacy field is set; an indexed calculation with a single stray legacy
        // value is therefore rejected.
        var legacyPresent = InputArtifactId is not null ||
            InputChecksumSha256 is not null ||
            InputSchemaVersion is not null ||
            InputCompressedSizeBytes is not null ||
            InputUncompressedSizeBytes is not null;
        // Every legacy field must be set, with a non-empty id, a 64-character checksum, and a
        // schema version and sizes above zero.
        var legacyValid = InputArtifactId is { } artifactId &&
            artifactId != Guid.Empty &&
            HasDigest(InputChecksumSha256) &&
            InputSchemaVersion is > 0 &&
            InputCompressedSizeBytes is > 0 &&
            InputUncompressedSizeBytes is > 0;
        // Covers DecodedGeometryDigestSha256 too, so a legacy row carrying a decoded digest fails
        // validation.
        var indexedAbsent = ModelSpatialIndexRunId is null &&
            GeometryIndexVersion is null &&
            GeometryIndexDigestSha256 is null &&
            ModelArtifactSetDigestSha256 is null &&
            ModelArtifactPins is null &&
            GeometrySidecarFormatVersion is null &&
            DecodedGeometryDigestSha256 is null;
        // Needs a non-empty run id, non-blank version strings, two 64-character digests, and at
        // least one artifact pin where every pin passes IsValidModelArtifactPin. The decoded
        // digest is deliberately left to the separate check below.
        var indexedValid = ModelSpatialIndexRunId is { } runId &&
            runId != Guid.Empty &&
            !string.IsNullOrWhiteSpace(GeometryIndexVersion) &&
            HasDigest(GeometryIndexDigestSha256) &&
            HasDigest(ModelArtifactSetDigestSha256) &&
            ModelArtifactPins is { Count: > 0 } &&
            ModelArtifactPins.All(IsValidModelArtifactPin) &&
            !string.IsNullOrWhiteSpace(GeometrySidecarFormatVersion);
        // Any mode other than the two listed is invalid. Example: a LegacyPxvs row with valid
        // legacy fields but GeometryIndexVersion "v1" makes indexedAbsent false, so valid is false
        // and the method throws.
        var valid = InputMode switch
        {
            VolumeCalculationInputMode.LegacyPxvs => legacyValid && indexedAbsent,
            VolumeCalculationInputMode.IndexedModelGeometry => !legacyPresent && indexedValid,
            _ => false
        };
        if (!valid)
        {
            throw new InvalidOperationException("Volume calculation input pins do not match the selected input mode.");
        }

        // Can only trigger in indexed mode, since legacy mode already required this field to be
        // null.
        if (DecodedGeometryDigestSha256 is not null && !HasDigest(DecodedGeometryDigestSha256))
        {
            throw new InvalidOperationException("The decoded geometry digest must be a SHA-256 digest.");
        }
    }

    /// <summary>
    /// A pin is valid only with a non-empty id, a positive version and size, a 64-character
    /// checksum and non-blank bucket and object key.
    /// </summary>
    private static bool IsValidModelArtifactPin(VolumeModelArtifactPin pin)
        => pin.ArtifactId != Guid.Empty &&
           pin.ArtifactVersion > 0 &&
           HasDigest(pin.ArtifactChecksumSha256) &&
           pin.ArtifactSizeBytes > 0 &&
           !string.IsNullOrWhiteSpace(pin.Bucket) &&
           !string.IsNullOrWhiteSpace(pin.ObjectKey);

    /// <summary>
    /// Compares length to 64 and nothing else; null yields a null comparison, so it returns false.
    /// </summary>
    private static bool HasDigest(string? value) => value?.Length == SpatialAnnotationVolumeDefinition.DigestMaxLength;

    /// <summary>
    /// Reconstructs a successful calculation result only when all scalar fields are present.
    /// Failed and cancelled jobs deliberately have no result even when safe diagnostics exist.
    /// </summary>
    public VolumeScalarResult? GetScalarResult()
    {
        if (ProjectedAreaSquareMetres is null ||
            CoveredAreaSquareMetres is null ||
            CoverageRatio is null ||
            CutCubicMetres is null ||
            FillCubicMetres is null ||
            NetCubicMetres is null)
        {
            return null;
        }

        return new VolumeScalarResult(
            ProjectedAreaSquareMetres.Value,
            CoveredAreaSquareMetres.Value,
            CoverageRatio.Value,
            CutCubicMetres.Value,
            FillCubicMetres.Value,
            NetCubicMetres.Value);
    }
}

/// <summary>
/// One selected geometry chunk of an indexed calculation, holding the model artifact, read ranges,
/// source range or sidecar, and decoded digest that the run used.
/// </summary>
public sealed class SpatialAnnotationVolumeCalculationChunkPin
{
    public const int IdentityMaxLength = 500;
    public const int DigestMaxLength = SpatialAnnotationVolumeDefinition.DigestMaxLength;
    public const int BucketMaxLength = SpatialAnnotationVolumeDefinition.BucketMaxLength;
    public const int ObjectKeyMaxLength = SpatialAnnotationVolumeDefinition.ObjectKeyMaxLength;
    public const int FormatVersionMaxLength = 64;

    public Guid SpatialAnnotationVolumeCalculationId { get; set; }
    public SpatialAnnotationVolumeCalculation Calculation { get; set; } = null!;
    public int SelectionOrder { get; set; }
    public Guid ModelSpatialIndexRunId { get; set; }
    public Guid ModelGeometryChunkId { get; set; }
    public string ChunkIdentity { get; set; } = string.Empty;
    public Guid ModelArtifactId { get; set; }
    public int ModelArtifactVersion { get; set; }
    public string ModelArtifactChecksumSha256 { get; set; } = string.Empty;
    /// <summary>
    /// Validate requires at least one range, each with a non-negative offset and a positive length.
    /// </summary>
    public List<VolumeObjectRangePin> ObjectReadRanges { get; set; } = [];
    /// <summary>
    /// The source range pair and the sidecar fields are each all-or-nothing groups, and at least
    /// one group must be complete; both may be complete.
    /// </summary>
    public long? SourceRangeStart { get; set; }
    public long? SourceRangeLength { get; set; }
    public string? SidecarBucket { get; set; }
    public string? SidecarObjectKey { get; set; }
    public string? SidecarChecksumSha256 { get; set; }
    public string? SidecarFormatVersion { get; set; }
    public long? SidecarSizeBytes { get; set; }
    public string DecodedGeometryDigestSha256 { get; set; } = string.Empty;

    public void Validate()
    {
        // Example: start 0 with length null makes rangePresent true and rangeComplete false, and
        // that mismatch throws below.
        var rangeComplete = SourceRangeStart is >= 0 && SourceRangeLength is > 0;
        var rangePresent = SourceRangeStart is not null || SourceRangeLength is not null;
        var sidecarComplete = !string.IsNullOrWhiteSpace(SidecarBucket) &&
                              !string.IsNullOrWhiteSpace(SidecarObjectKey) &&
                              HasDigest(SidecarChecksumSha256) &&
                              !string.IsNullOrWhiteSpace(SidecarFormatVersion) &&
                              SidecarSizeBytes is > 0;
        // Any single sidecar field counts as present, so a partial sidecar with no range fails
        // even if the range is absent.
        var sidecarPresent = SidecarBucket is not null ||
                             SidecarObjectKey is not null ||
                             SidecarChecksumSha256 is not null ||
                             SidecarFormatVersion is not null ||
                             SidecarSizeBytes is not null;
        // SelectionOrder may be zero, but not negative; every id must be non-empty and every
        // digest 64 characters long.
        if (SpatialAnnotationVolumeCalculationId == Guid.Empty ||
            SelectionOrder < 0 ||
            ModelSpatialIndexRunId == Guid.Empty ||
            ModelGeometryChunkId == Guid.Empty ||
            string.IsNullOrWhiteSpace(ChunkIdentity) ||
            ModelArtifactId == Guid.Empty ||
            ModelArtifactVersion <= 0 ||
            !HasDigest(ModelArtifactChecksumSha256) ||
            rangePresent != rangeComplete ||
            sidecarPresent != sidecarComplete ||
            (!rangeComplete && !sidecarComplete) ||
            ObjectReadRanges.Count == 0 ||
            ObjectReadRanges.Any(range => range.Offset < 0 || range.Length <= 0) ||
            !HasDigest(DecodedGeometryDigestSha256))
        {
            throw new InvalidOperationException("Indexed volume chunk evidence pins are incomplete.");
        }
    }

    /// <summary>
    /// Same length-only check as in the calculation class, using the shared 64-character limit.
    /// </summary>
    private static bool HasDigest(string? value) => value?.Length == DigestMaxLength;
}
