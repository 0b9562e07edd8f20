/*
 * Pairs a multipart upload part number with its ETag.
 */
namespace AlraLix.Contracts.Workers;

public class JobOutputArtifactUploadPartResultDto
{
    public int PartNumber { get; set; }

    public string ETag { get; set; } = string.Empty;
}
