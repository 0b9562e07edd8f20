/*
 * Describes a stored checkpoint a job can resume from. It holds ids, owner worker and creating
 * attempt, name, mount key, payload path, sizes, checksum, archive format, contract and storage
 * versions, and optional metadata.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLix.Contracts.Workers;

public sealed class JobResumeCheckpointDto
{
    /// <summary>
    /// Required on non-nullable Guid properties always passes validation, because the value can
    /// never be null.
    /// </summary>
    [Required]
    public Guid CheckpointId { get; set; }

    [Required]
    public Guid OwnerWorkerId { get; set; }

    [Required]
    public Guid CreatingAttemptId { get; set; }

    /// <summary>
    /// Required rejects empty and whitespace-only strings by default, so these empty defaults fail
    /// validation until they are set.
    /// </summary>
    [Required]
    public string Name { get; set; } = string.Empty;

    [Required]
    public string StorageMountKey { get; set; } = string.Empty;

    [Required]
    public string RelativePayloadPath { get; set; } = string.Empty;

    public long CompressedSizeBytes { get; set; }

    public long UncompressedSizeBytes { get; set; }

    [Required]
    public string ChecksumSha256 { get; set; } = string.Empty;

    [Required]
    public string ArchiveFormat { get; set; } = "tar-gzip-v1";

    [Required]
    public string ContractVersion { get; set; } = "pix-checkpoint-v1";

    public long StorageConfigurationVersion { get; set; }

    public string? MetadataJson { get; set; }
}
