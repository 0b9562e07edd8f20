using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// One MFA factor enrolled for a user. A user may enroll many
/// factors of many types; login succeeds if any enabled factor verifies. Sensitive
/// material (the shared TOTP secret) is encrypted at rest by the Infrastructure
/// layer; this entity only holds ciphertext.
/// </summary>
public class UserMfaMethod
{
    public Guid Id { get; set; }
    public Guid UserId { get; set; }
    /// <summary>
    /// Method decides which fields are used: Secret for TOTP, the Passkey fields for passkeys.
    /// </summary>
    public MfaMethodType Method { get; set; }

    /// <summary>Install-encrypted TOTP shared secret. Null for non-TOTP factors.</summary>
    public string? Secret { get; set; }

    /// <summary>Optional friendly name chosen by the user ("iPhone Authenticator").</summary>
    public string? Label { get; set; }

    /// <summary>Whether this factor currently counts toward login. Admin Disable → false.</summary>
    public bool Enabled { get; set; } = true;

    /// <summary>
    /// Null for factors that are not passkeys.
    /// </summary>
    public string? PasskeyCredentialId
    {
        get; set;
    }
    public string? PasskeyPublicKey
    {
        get; set;
    }
    /// <summary>
    /// Last signature counter seen from the authenticator; null until a passkey is registered.
    /// </summary>
    public int? PasskeySignCount
    {
        get; set;
    }

    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// Null until the factor first succeeds in a login.
    /// </summary>
    public DateTime? LastUsedAt { get; set; }

    public User User { get; set; } = null!;
}
