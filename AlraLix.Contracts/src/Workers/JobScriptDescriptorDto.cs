/*
 * Locates a job's script in object storage by bucket and key, with its pipeline, version, entry
 * point, content type, size, SHA-256 checksum and package flag.
 */
namespace AlraLix.Contracts.Workers;

public class JobScriptDescriptorDto
{
    public Guid ScriptId { get; set; }

    public string Pipeline { get; set; } = string.Empty;

    public int Version { get; set; }

    public string Bucket { get; set; } = string.Empty;

    public string ObjectKey { get; set; } = string.Empty;

    public string EntryPoint { get; set; } = string.Empty;

    public string ContentType { get; set; } = string.Empty;

    public long SizeBytes { get; set; }

    public string ChecksumSha256 { get; set; } = string.Empty;

    public bool IsPackage { get; set; }
}
