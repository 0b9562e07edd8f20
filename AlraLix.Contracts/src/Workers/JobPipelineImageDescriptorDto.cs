/*
 * Describes the pipeline image a job runs: version id, pipeline name and number, display name,
 * image reference, runtime contract, optional pull credential, and optional JSON parameter schema
 * and resource defaults.
 */
using AlraLix.Contracts.Scripts;

namespace AlraLix.Contracts.Workers;

public class JobPipelineImageDescriptorDto
{
    public Guid PipelineVersionId { get; set; }

    public string Pipeline { get; set; } = string.Empty;

    public int Version { get; set; }

    public string DisplayName { get; set; } = string.Empty;

    public PipelineImageReferenceDto Image { get; set; } = new();

    public PipelineImageRuntimeContractDto RuntimeContract { get; set; } = new();

    public PipelineRegistryPullCredentialDto? PullCredential { get; set; }

    public string? ParameterSchemaJson { get; set; }

    public string? ResourceDefaultsJson { get; set; }
}
