/*
 * Status shapes for the permission rollout: an aggregate status with per-mode counts, a
 * startup-readiness flag and blocking reasons, and a per-organization status naming its effective
 * mode and source alongside three version numbers. Counts and versions are longs and modes are
 * free strings.
 */
using AlraLix.Contracts.Common;

namespace AlraLix.Contracts.Permissions;

public sealed class OrganizationPermissionRolloutModeCountDto
{
    public string Mode { get; set; } = string.Empty;

    /// <summary>
    /// Explicit and effective counts are kept apart per mode, as the aggregate status separates
    /// ExplicitStateCount from GlobalFallbackOrganizationCount.
    /// </summary>
    public long ExplicitOrganizationCount { get; set; }

    public long EffectiveOrganizationCount { get; set; }
}

public sealed class OrganizationPermissionRolloutStatusDto
{
    public long TotalOrganizationCount { get; set; }

    public long ExplicitStateCount { get; set; }

    public long GlobalFallbackOrganizationCount { get; set; }

    public long InvalidStateCount { get; set; }

    public string ConfiguredGlobalMode { get; set; } = string.Empty;

    public IReadOnlyList<OrganizationPermissionRolloutModeCountDto> ModeCounts { get; set; } = [];

    public bool IsStartupReady { get; set; }

    /// <summary>
    /// Reasons are plain strings; the list defaults to empty.
    /// </summary>
    public IReadOnlyList<string> BlockingReasons { get; set; } = [];
}

public sealed class OrganizationPermissionModeStatusDto
{
    public Guid OrganizationId { get; set; }

    public string ConfiguredGlobalMode { get; set; } = string.Empty;

    public string EffectiveMode { get; set; } = string.Empty;

    public string Source { get; set; } = string.Empty;

    public long PermissionVersion { get; set; }

    public long PolicyVersion { get; set; }

    public long AuthorizationStateConcurrencyVersion { get; set; }
}
