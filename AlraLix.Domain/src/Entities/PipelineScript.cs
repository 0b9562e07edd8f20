/*
 * Describes one versioned pipeline artifact. It records where the content is stored (bucket and
 * object key), its entry point, size and checksum, and whether it is a package with a manifest and
 * format version. It also carries the runtime contract, the environment, parameter-schema and
 * resource-default JSON, and the container image in several forms from its parts to its pull and
 * push references. The mount paths the container sees, the validation result and who activated,
 * deactivated, created or updated it complete the record.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class PipelineScript
{
    public Guid Id { get; set; }

    public string Pipeline { get; set; } = string.Empty;

    public string DisplayName { get; set; } = string.Empty;

    /// <summary>
    /// An integer here, while checkpoints record PipelineVersion as a string.
    /// </summary>
    public int Version { get; set; }

    public string Bucket { get; set; } = string.Empty;

    public string ObjectKey { get; set; } = string.Empty;

    public string EntryPoint { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to a legacy script unless another kind is set.
    /// </summary>
    public PipelineArtifactKind ArtifactKind { get; set; } = PipelineArtifactKind.LegacyScript;

    public string ContentType { get; set; } = string.Empty;

    public long SizeBytes { get; set; }

    public string ChecksumSha256 { get; set; } = string.Empty;

    /// <summary>
    /// Only a package is expected to fill the nullable manifest and format version below.
    /// </summary>
    public bool IsPackage { get; set; }

    public string? PackageManifestJson { get; set; }

    public int? PackageFormatVersion { get; set; }

    public string RuntimeContractVersion { get; set; } = null!;

    public string RuntimeEnvironmentJson { get; set; } = null!;

    public string ParameterSchemaJson { get; set; } = null!;

    public string ResourceDefaultsJson { get; set; } = null!;

    public string ImageRegistry { get; set; } = null!;

    public string ImageNamespace { get; set; } = null!;

    public string ImageRepository { get; set; } = null!;

    public string ImageTag { get; set; } = null!;

    public string ImageDigest { get; set; } = null!;

    public string ImageReference { get; set; } = null!;

    public string ImagePullReference { get; set; } = null!;

    public string ImagePushReference { get; set; } = null!;

    /// <summary>
    /// Tells whether the image is fixed to ImageDigest, not merely stored alongside it.
    /// </summary>
    public bool ImageDigestPinned { get; set; }

    /// <summary>
    /// Input, output and scratch mounts default to fixed paths under /pix unless set otherwise.
    /// </summary>
    public string InputMountPath { get; set; } = "/pix/input";

    public string OutputMountPath { get; set; } = "/pix/output";

    public string ScratchMountPath { get; set; } = "/pix/scratch";

    /// <summary>
    /// ValidatedAt and ValidationError are both nullable, so an unvalidated script has neither.
    /// </summary>
    public DateTime? ValidatedAt { get; set; }

    public string? ValidationError { get; set; }

    /// <summary>
    /// Defaults to false, so a new script is inactive until the flag is set.
    /// </summary>
    public bool IsActive { get; set; }

    public string? Description { get; set; }

    public DateTime CreatedAt { get; set; }

    public Guid? CreatedByUserId { get; set; }

    public DateTime? UpdatedAt { get; set; }

    public Guid? UpdatedByUserId { get; set; }

    public DateTime? ActivatedAt { get; set; }

    public Guid? ActivatedByUserId { get; set; }

    public DateTime? DeactivatedAt { get; set; }

    public Guid? DeactivatedByUserId { get; set; }
}
