namespace AlraLix.Contracts.Workers;

/// <summary>
/// Adds the secret text and a login token to the fields of WorkerRegistrationSecretDto.
/// </summary>
public sealed class WorkerRegistrationSecretCreatedDto : WorkerRegistrationSecretDto
{
    public string Secret { get; set; } = string.Empty;
    public string LoginToken { get; set; } = string.Empty;
}
