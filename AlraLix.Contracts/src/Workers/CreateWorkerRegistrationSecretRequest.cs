/*
 * Requests a worker registration secret. It carries connection URLs, a default worker name,
 * capabilities and capability class, an expiry, a drained-start flag and an optional description,
 * constrained by DataAnnotations.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLix.Contracts.Workers;

public class CreateWorkerRegistrationSecretRequest
{
    [MinLength(1)]
    public string ApiBaseUrl { get; set; } = string.Empty;

    [MinLength(1)]
    public string NatsUrl { get; set; } = string.Empty;

    [MinLength(1)]
    public string RegistryPullUrl { get; set; } = string.Empty;

    [MinLength(1)]
    public string DefaultWorkerName { get; set; } = string.Empty;

    /// <summary>
    /// MinLength(1) rejects empty strings, but these properties lack Required, so a null value
    /// passes MinLength.
    /// </summary>
    [MinLength(1)]
    public string DefaultCapabilities { get; set; } = "*";

    [MinLength(1)]
    public string DefaultCapabilityClass { get; set; } = "render-gpu";

    /// <summary>
    /// Expiry must be between 1 and 1440 minutes, at most one day, and defaults to 60.
    /// </summary>
    [Range(1, 1440)]
    public int ExpiresInMinutes { get; set; } = 60;

    public bool StartDrained { get; set; }

    [MaxLength(256)]
    public string? Description { get; set; }
}
