namespace AlraLix.Domain.Services;

/// <summary>
/// Application-owned protection for worker runtime command JSON. The root worker bootstrap and
/// Gartavan worker use the default identity-bound ASP.NET Data Protection provider; provider
/// implementations remain replaceable when tests or future deployments need a different mechanism.
/// </summary>
public interface IWorkerRuntimeCommandPayloadProtector
{
    /// <summary>
    /// The output is the form that may be placed in a worker command; only a matching Unprotect
    /// restores the plaintext.
    /// </summary>
    string Protect(string plaintext);
    /// <summary>
    /// Succeeds only with the same protection provider and key material that produced the payload,
    /// so both sides must share that configuration.
    /// </summary>
    string Unprotect(string protectedPayload);
}
