/*
 * Holds a checkpoint request written as a file: a request id, name, paths to leave out, and
 * optional metadata and stage progress.
 */
namespace AlraLix.Contracts.Workers;

public sealed class PipelineCheckpointRequestFileDto
{
    public Guid RequestId { get; set; }
    /// <summary>
    /// Defaults to pix-checkpoint-v1 when not set, the same default the response file uses.
    /// </summary>
    public string ContractVersion { get; set; } = "pix-checkpoint-v1";
    public string Name { get; set; } = string.Empty;
    public IReadOnlyList<string> ExcludedPaths { get; set; } = [];
    public string? MetadataJson { get; set; }
    public string? StageKey { get; set; }
    public double? StageProgress { get; set; }
}
