/*
 * A settings record for one worker-capacity provider, pairing its identity and provisioning flags
 * with a priority and a current worker count; UpdatedAt stays null until set.
 */
namespace AlraLix.Contracts.Admin;

public class WorkerCapacityProviderSettingsDto
{
    public string Provider { get; set; } = string.Empty;
    public string ProviderName { get; set; } = string.Empty;
    public bool SupportsProvisioning { get; set; }
    public bool ProvisioningEnabled { get; set; }
    public string Description { get; set; } = string.Empty;
    public int Priority { get; set; }
    public int AvailableWorkers { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
