/*
 * Request and response shapes for sign-in, multi-factor challenges, password reset, personal
 * access tokens and session listings. They hold no logic, and their only rules are the
 * data-annotation attributes, which take effect only where a validator runs them. AuthResponse
 * embeds a UserDto, and both capability scope classes reuse PermissionAssignmentValueDto.
 * Collections start empty rather than null, so readers can enumerate them without a null check.
 */
using System.ComponentModel.DataAnnotations;
using AlraLix.Contracts.Permissions;

namespace AlraLix.Contracts.Auth;

public class AuthResponse
{
    public string Token { get; set; } = string.Empty;
    public UserDto User { get; set; } = new();
    public string? AdminRole { get; set; }
    /// <summary>
    /// RequiresMfa, MfaToken and MfaMethods are set independently, and nothing here makes MfaToken
    /// non-null when RequiresMfa is true.
    /// </summary>
    public bool RequiresMfa { get; set; }
    public string? MfaToken { get; set; }
    public List<string> MfaMethods { get; set; } = new();
    public bool RegistrationPendingApproval { get; set; }
}

public class LoginRequest
{
    /// <summary>
    /// The password pair and PersonalAccessToken are all nullable with no validation attributes, so
    /// this class accepts either credential set, both or none.
    /// </summary>
    public string? UsernameOrEmail { get; set; }
    public string? Password { get; set; }
    public string? PersonalAccessToken { get; set; }
    public string? MfaToken { get; set; }
    public string? MfaMethod { get; set; }
    public string? MfaCode { get; set; }
    public bool RememberDevice { get; set; }
}

public class MfaChallengeResponse
{
    public string MfaToken { get; set; } = string.Empty;
    public DateTime ExpiresAt { get; set; }
    public List<string> Methods { get; set; } = new();
}

public class MfaEmailChallengeRequest
{
    public string MfaToken { get; set; } = string.Empty;
}

public class MfaTotpConfirmRequest
{
    public string Code { get; set; } = string.Empty;
}

public class MfaMethodInfo
{
    public string Method { get; set; } = string.Empty;
    public bool Enabled { get; set; }
    public DateTime? LastUsedAt { get; set; }
}

public class AuthRequirementsResponse
{
    public bool RegistrationRequiresAdminApproval { get; set; }
    public bool MfaEnforced { get; set; }
    public PasswordRequirementsInfo Password { get; set; } = new();
}

public class PasswordResetRequest
{
    /// <summary>
    /// Required rejects null, empty and whitespace values, and EmailAddress then checks the format
    /// of what remains.
    /// </summary>
    [Required]
    [EmailAddress]
    public string Email { get; set; } = string.Empty;
}

public class PasswordResetRequestResponse
{
    public string Message { get; set; } = string.Empty;
}

public class PersonalAccessTokenCapabilityScopeRequest
{
    /// <summary>
    /// An empty or whitespace key fails Required, and a 257-character key fails StringLength.
    /// </summary>
    [Required]
    [StringLength(256, MinimumLength = 1)]
    public string CapabilityKey { get; set; } = string.Empty;

    [Required]
    public PermissionAssignmentValueDto MaximumValue { get; set; }
}

/// <summary>
/// Carries the same fields and attributes as the request scope class, and appears on the response
/// types.
/// </summary>
public class PersonalAccessTokenCapabilityScopeInfo
{
    [Required]
    [StringLength(256, MinimumLength = 1)]
    public string CapabilityKey { get; set; } = string.Empty;

    [Required]
    public PermissionAssignmentValueDto MaximumValue { get; set; }
}

public class CreatePersonalAccessTokenRequest
{
    /// <summary>
    /// Name must be 2 to 200 characters, so a one-character name such as "x" fails StringLength.
    /// </summary>
    [Required]
    [StringLength(200, MinimumLength = 2)]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Null is allowed, and no attribute compares the value with the current time.
    /// </summary>
    public DateTime? ExpiresAt { get; set; }
    /// <summary>
    /// When a serializer omits one of these lists, it keeps its initial empty list rather than
    /// becoming null.
    /// </summary>
    public List<Guid> OrganizationScopes { get; set; } = new();
    public List<PersonalAccessTokenCapabilityScopeRequest> CapabilityScopes { get; set; } = new();
    public List<string> Permissions { get; set; } = new();
}

public class PersonalAccessTokenCreatedResponse
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Only this created-response type holds the full token, while PersonalAccessTokenInfo exposes
    /// just TokenPrefix.
    /// </summary>
    public string Token { get; set; } = string.Empty;
    public List<string> Permissions { get; set; } = new();
    public DateTime CreatedAt { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public string TokenPrefix { get; set; } = string.Empty;
    public List<Guid> OrganizationScopes { get; set; } = new();
    public List<PersonalAccessTokenCapabilityScopeInfo> CapabilityScopes { get; set; } = new();
}

public class PersonalAccessTokenInfo
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public List<string> Permissions { get; set; } = new();
    public DateTime CreatedAt { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public DateTime? LastUsedAt { get; set; }
    public DateTime? RevokedAt { get; set; }
    public string TokenPrefix { get; set; } = string.Empty;
    public List<Guid> OrganizationScopes { get; set; } = new();
    public List<PersonalAccessTokenCapabilityScopeInfo> CapabilityScopes { get; set; } = new();
}

public class SessionInfo
{
    public Guid Id { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime ExpiresAt { get; set; }
    public DateTime? RevokedAt { get; set; }
    public DateTime? LastUsedAt { get; set; }
    /// <summary>
    /// Status defaults to "active" separately from the IsActive flag, so the two can disagree if
    /// only one is set.
    /// </summary>
    public string Status { get; set; } = "active";
    public string? DeviceName { get; set; }
    public string? OsName { get; set; }
    public string? BrowserName { get; set; }
    public string? UserAgent { get; set; }
    public string? IpAddress { get; set; }
    public string? Location { get; set; }
    public string? Asn { get; set; }
    public Guid? ReplacedByTokenId { get; set; }
    public bool IsCurrent { get; set; }
    public bool IsActive { get; set; }
}
