/*
 * Defines the data shapes for pipeline container images and their resource estimation: a
 * registration request, the runtime contract an image runs under, registry listings and settings,
 * validation results, stored script records and learned per-stage resource profiles. The types
 * hold no logic and nest into one another. PipelineScriptDto and PipelineImageValidationResultDto
 * both embed a runtime contract and a learning policy. PipelineResourceLearningSummaryDto contains
 * stage profiles, which in turn contain per-stage figures. Non-nullable list properties start as
 * empty arrays rather than null, and many scalars have non-zero defaults that apply whenever an
 * instance is built without setting them.
 */
namespace AlraLix.Contracts.Scripts;

/// <summary>
/// Request to register an image for a pipeline. Pipeline is the one string property that is not
/// nullable and starts empty. Image location and runtime settings are optional and given as flat
/// strings rather than as a PipelineImageRuntimeContractDto.
/// </summary>
public class PipelineImageRegistrationRequest
{
    public string Pipeline { get; set; } = string.Empty;
    public string? Repository { get; set; }
    public string? Tag { get; set; }
    public string? Digest { get; set; }
    public string? DisplayName { get; set; }
    public string? Description { get; set; }
    /// <summary>
    /// RuntimeContractVersion and the three mount paths mirror ContractVersion and the mount path
    /// properties of PipelineImageRuntimeContractDto, but here they are nullable, so a request can
    /// leave each one unset.
    /// </summary>
    public string? RuntimeContractVersion { get; set; }
    public string? InputMountPath { get; set; }
    public string? OutputMountPath { get; set; }
    public string? ScratchMountPath { get; set; }
    public IReadOnlyList<PipelineRuntimeEnvironmentVariableDto> EnvironmentVariables { get; set; } =
        Array.Empty<PipelineRuntimeEnvironmentVariableDto>();
    /// <summary>
    /// Parameter schema and resource defaults travel as raw JSON strings, and nothing in this type
    /// checks their content.
    /// </summary>
    public string? ParameterSchemaJson { get; set; }
    public string? ResourceDefaultsJson { get; set; }
    public PipelineResourceLearningPolicyDto? ResourceLearningPolicy { get; set; }
    /// <summary>
    /// Activate and ResolveDigest start true, so a request built without them has both enabled; a
    /// caller must set them to false to opt out.
    /// </summary>
    public bool Activate { get; set; } = true;
    public bool ResolveDigest { get; set; } = true;
}

/// <summary>
/// Defaults give ContractVersion pix-oci-v1 and input, output and scratch mounts under /pix, so a
/// new instance has every string filled without any setter calls.
/// </summary>
public class PipelineImageRuntimeContractDto
{
    public string ContractVersion { get; set; } = "pix-oci-v1";
    public string InputMountPath { get; set; } = "/pix/input";
    public string OutputMountPath { get; set; } = "/pix/output";
    public string ScratchMountPath { get; set; } = "/pix/scratch";
    public IReadOnlyList<PipelineRuntimeEnvironmentVariableDto> EnvironmentVariables { get; set; } =
        Array.Empty<PipelineRuntimeEnvironmentVariableDto>();
}

/// <summary>
/// A repository with the tags listed for it; Tags starts empty, not null.
/// </summary>
public class PipelineImageTagsDto
{
    public string Repository { get; set; } = string.Empty;
    public IReadOnlyList<string> Tags { get; set; } = Array.Empty<string>();
}

/// <summary>
/// IsValid defaults to false. The remaining properties repeat the image, runtime contract, schema,
/// defaults and learning policy fields that PipelineScriptDto also carries.
/// </summary>
public class PipelineImageValidationResultDto
{
    public string Pipeline { get; set; } = string.Empty;
    public bool IsValid { get; set; }
    public string? Error { get; set; }
    public PipelineImageReferenceDto? Image { get; set; }
    public PipelineImageRuntimeContractDto? RuntimeContract { get; set; }
    public string? ParameterSchemaJson { get; set; }
    public string? ResourceDefaultsJson { get; set; }
    public PipelineResourceLearningPolicyDto? ResourceLearningPolicy { get; set; }
}

/// <summary>
/// IsConfigured is a plain bool that defaults to false, whereas ConfiguredVersionId,
/// ConfiguredVersion and IsActive are nullable and start null.
/// </summary>
public class PipelineRegistryImageDto
{
    public string Repository { get; set; } = string.Empty;
    public string Tag { get; set; } = string.Empty;
    public string Pipeline { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public bool IsConfigured { get; set; }
    public Guid? ConfiguredVersionId { get; set; }
    public int? ConfiguredVersion { get; set; }
    public bool? IsActive { get; set; }
}

/// <summary>
/// The internal, push and pull URLs are separate strings that default to empty, and every
/// capability flag defaults to false. HasCredentials is only a flag, so this type holds no
/// credential values.
/// </summary>
public class PipelineRegistryInfoDto
{
    public bool Enabled { get; set; }
    public string InternalUrl { get; set; } = string.Empty;
    public string PushUrl { get; set; } = string.Empty;
    public string PullUrl { get; set; } = string.Empty;
    public string? Namespace { get; set; }
    public bool AllowInsecureLocal { get; set; }
    public bool SupportsCatalog { get; set; }
    public bool SupportsTagListing { get; set; }
    public bool RequireDigestPins { get; set; }
    public bool HasCredentials { get; set; }
    public string? PullSecretName { get; set; }
    public string? DefaultRepository { get; set; }
    public string? ExamplePushReference { get; set; }
    public string? ExamplePullReference { get; set; }
}

/// <summary>
/// Every property is nullable, so each requirement can be left unset on its own; byte sizes are
/// long, and the two allow-lists start null rather than empty.
/// </summary>
public class PipelineResourceDefaultsDto
{
    public string? CapabilityClass { get; set; }
    public bool? RequiresGpu { get; set; }
    public int? GpuCount { get; set; }
    public long? MinGpuVramBytes { get; set; }
    public long? RamBytes { get; set; }
    public long? ScratchBytes { get; set; }
    public bool? ExclusiveGpu { get; set; }
    public IReadOnlyList<string>? AllowedGpuModels { get; set; }
    public IReadOnlyList<string>? AllowedGpuTags { get; set; }
    public int? MaxRuntimeMinutes { get; set; }
    public int? MaxAttempts { get; set; }
    public int? Priority { get; set; }
    public bool? AllowCloudBurst { get; set; }
    public string? PreferredProvider { get; set; }
}

/// <summary>
/// Groups cold-start requirements, optional Max ceilings, buffer settings, escalation settings and
/// attempt limits for one pipeline and an optional image digest.
/// </summary>
public class PipelineResourceLearningPolicyDto
{
    public Guid? Id { get; set; }
    public Guid? PipelineScriptId { get; set; }
    public string Pipeline { get; set; } = string.Empty;
    public string? ImageDigest { get; set; }
    /// <summary>
    /// LearningMode is a free string defaulting to AdaptiveEstimation; no enum restricts its value
    /// here.
    /// </summary>
    public string LearningMode { get; set; } = "AdaptiveEstimation";
    public bool ColdStartRequiresGpu { get; set; } = true;
    public int ColdStartGpuCount { get; set; } = 1;
    /// <summary>
    /// The cold-start byte amounts default to 0 while ColdStartRequiresGpu defaults to true and
    /// ColdStartGpuCount to 1, so a freshly built policy asks for one GPU without stating any VRAM
    /// amount.
    /// </summary>
    public long ColdStartMinGpuVramBytes { get; set; }
    public long ColdStartRamBytes { get; set; }
    public long ColdStartScratchBytes { get; set; }
    public bool ColdStartExclusiveGpu { get; set; }
    public int? ColdStartMaxRuntimeMinutes { get; set; }
    public int ColdStartMaxAttempts { get; set; } = 1;
    /// <summary>
    /// The Max properties are nullable, so each ceiling stays unset unless it is given.
    /// </summary>
    public int? MaxGpuCount { get; set; }
    public long? MaxMinGpuVramBytes { get; set; }
    public long? MaxRamBytes { get; set; }
    public long? MaxScratchBytes { get; set; }
    public int? MaxRuntimeMinutes { get; set; }
    /// <summary>
    /// Each resource pairs a percentage with a minimum byte amount. The percentages default to 15
    /// for VRAM and RAM and to 20 for scratch, and every minimum defaults to 0.
    /// </summary>
    public decimal VramBufferPercent { get; set; } = 15;
    public long VramBufferMinBytes { get; set; }
    public decimal RamBufferPercent { get; set; } = 15;
    public long RamBufferMinBytes { get; set; }
    public decimal ScratchBufferPercent { get; set; } = 20;
    public long ScratchBufferMinBytes { get; set; }
    /// <summary>
    /// All three escalation multipliers default to 1.5m and are paired with minimum step sizes that
    /// default to 0.
    /// </summary>
    public decimal VramEscalationMultiplier { get; set; } = 1.5m;
    public long VramEscalationMinStepBytes { get; set; }
    public decimal RamEscalationMultiplier { get; set; } = 1.5m;
    public long RamEscalationMinStepBytes { get; set; }
    public decimal ScratchEscalationMultiplier { get; set; } = 1.5m;
    public long ScratchEscalationMinStepBytes { get; set; }
    public int MaxLearningAttempts { get; set; } = 2;
    public bool AllowCloudBurstExploration { get; set; }
    /// <summary>
    /// Defaults to 1440 minutes, which is 24 hours.
    /// </summary>
    public int PendingCapacityTimeoutMinutes { get; set; } = 1440;
    /// <summary>
    /// The flag and the JSON string sit beside the typed fields, and nothing in this type keeps
    /// them consistent with each other.
    /// </summary>
    public bool UsesAdvancedPolicyJson { get; set; }
    public string? AdvancedPolicyJson { get; set; }
    public string? LastChangeSummaryJson { get; set; }
    public DateTime? CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public Guid? UpdatedByUserId { get; set; }
}

/// <summary>
/// Summarizes one pipeline, image digest, input profile and parameter profile: outcome counts plus
/// the latest estimate details, with the matching stage profiles nested in StageProfiles, which
/// starts empty.
/// </summary>
public class PipelineResourceLearningSummaryDto
{
    public string Pipeline { get; set; } = string.Empty;
    public string? ImageDigest { get; set; }
    public string InputProfile { get; set; } = string.Empty;
    public string ParameterProfile { get; set; } = string.Empty;
    public int SuccessCount { get; set; }
    public int ResourceExhaustedLowerBoundCount { get; set; }
    public int CapacityShortfallCount { get; set; }
    public int RecentEstimateDecisionCount { get; set; }
    public string? LastEstimateSource { get; set; }
    public string? LastEstimateConfidence { get; set; }
    public string? LastCapacityBlocker { get; set; }
    public DateTime? LastSeenAt { get; set; }
    public IReadOnlyList<PipelineStageResourceProfileDto> StageProfiles { get; set; } =
        Array.Empty<PipelineStageResourceProfileDto>();
}

/// <summary>
/// Describes one environment variable by name. Required defaults to false, and DefaultValue may be
/// null.
/// </summary>
public class PipelineRuntimeEnvironmentVariableDto
{
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public bool Required { get; set; }
    public string? DefaultValue { get; set; }
}

/// <summary>
/// ArtifactKind defaults to LegacyScript. The image, runtime contract and learning policy
/// references are nullable, so each can be absent from a record.
/// </summary>
public class PipelineScriptDto
{
    public Guid Id { get; set; }
    public string Pipeline { get; set; } = string.Empty;
    public int Version { get; set; }
    public bool IsPackage { get; set; }
    public string ArtifactKind { get; set; } = "LegacyScript";
    public string DisplayName { get; set; } = string.Empty;
    public string? Description { get; set; }
    public bool IsActive { get; set; }
    public string EntryPoint { get; set; } = string.Empty;
    public string ContentType { get; set; } = string.Empty;
    public long SizeBytes { get; set; }
    /// <summary>
    /// ChecksumSha256 starts empty and SizeBytes starts at 0 until they are set.
    /// </summary>
    public string ChecksumSha256 { get; set; } = string.Empty;
    public PipelineImageReferenceDto? Image { get; set; }
    public PipelineImageRuntimeContractDto? RuntimeContract { get; set; }
    public string? ParameterSchemaJson { get; set; }
    public string? ResourceDefaultsJson { get; set; }
    public PipelineResourceLearningPolicyDto? ResourceLearningPolicy { get; set; }
    public DateTime? ValidatedAt { get; set; }
    public string? ValidationError { get; set; }
    /// <summary>
    /// CreatedAt is the only non-nullable timestamp; ValidatedAt, UpdatedAt, ActivatedAt and
    /// DeactivatedAt stay null until they are set.
    /// </summary>
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    public DateTime? ActivatedAt { get; set; }
    public DateTime? DeactivatedAt { get; set; }
}

/// <summary>
/// A stage profile identified by pipeline, input profile, parameter profile and StagePlanIdentity,
/// with optional image, contract, signature and worker hardware details; Stages holds the per-stage
/// figures and starts empty.
/// </summary>
public class PipelineStageResourceProfileDto
{
    public string Pipeline { get; set; } = string.Empty;
    public string InputProfile { get; set; } = string.Empty;
    public string ParameterProfile { get; set; } = string.Empty;
    public string StagePlanIdentity { get; set; } = string.Empty;
    public string? ImageDigest { get; set; }
    public string? RuntimeContractVersion { get; set; }
    public string? InputFeatureSignature { get; set; }
    public string? ParameterSignatureHash { get; set; }
    public string? WorkerHardwareClass { get; set; }
    public string? WorkerGpuModel { get; set; }
    public string Confidence { get; set; } = string.Empty;
    public string EligibilityReason { get; set; } = string.Empty;
    public int MinimumSampleCount { get; set; }
    public int StageCount { get; set; }
    public int TotalSampleCount { get; set; }
    public bool EligibleForReservationReduction { get; set; }
    /// <summary>
    /// These buffer settings repeat the percent-and-minimum pairs of
    /// PipelineResourceLearningPolicyDto, but here they have no defaults and so start at 0.
    /// </summary>
    public decimal VramBufferPercent { get; set; }
    public long VramBufferMinBytes { get; set; }
    public decimal RamBufferPercent { get; set; }
    public long RamBufferMinBytes { get; set; }
    public decimal ScratchBufferPercent { get; set; }
    public long ScratchBufferMinBytes { get; set; }
    public IReadOnlyList<PipelineStageResourceProfileStageDto> Stages { get; set; } =
        Array.Empty<PipelineStageResourceProfileStageDto>();
    public DateTime? LastSeenAt { get; set; }
}

/// <summary>
/// For each of VRAM, RAM and scratch, a stage holds a P95 byte amount, the P95 share of the
/// reservation used, a buffered byte amount and a suffix maximum, all starting at 0.
/// </summary>
public class PipelineStageResourceProfileStageDto
{
    public string StageKey { get; set; } = string.Empty;
    public string? DisplayName { get; set; }
    public int StageIndex { get; set; }
    public int SampleCount { get; set; }
    public string Confidence { get; set; } = string.Empty;
    public bool EligibleForReservationReduction { get; set; }
    public string Explanation { get; set; } = string.Empty;
    public long P95GpuVramBytes { get; set; }
    public decimal P95GpuVramReservationUsedPercent { get; set; }
    public long BufferedGpuVramBytes { get; set; }
    public long SuffixMaxGpuVramBytes { get; set; }
    public long P95RamBytes { get; set; }
    public decimal P95RamReservationUsedPercent { get; set; }
    public long BufferedRamBytes { get; set; }
    public long SuffixMaxRamBytes { get; set; }
    public long P95ScratchBytes { get; set; }
    public decimal P95ScratchReservationUsedPercent { get; set; }
    public long BufferedScratchBytes { get; set; }
    public long SuffixMaxScratchBytes { get; set; }
}
