/*
 * Holds a registry address with the username and password used to pull from it.
 */
namespace AlraLix.Contracts.Workers;

public class PipelineRegistryPullCredentialDto
{
    public string Registry { get; set; } = string.Empty;
    public string Username { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
}
