/*
 * Represents one refresh token of a user by its hash. It records the device, browser and network
 * details seen, its lifetime, last use, revocation time and the token that replaced it.
 */
namespace AlraLix.Domain.Entities;

public class RefreshToken
{
    public Guid Id { get; set; }
    public Guid UserId { get; set; }
    public string TokenHash { get; set; } = string.Empty;
    public string? DeviceName { get; set; }
    public string? OsName { get; set; }
    public string? BrowserName { get; set; }
    public string? UserAgent { get; set; }
    public string? IpAddress { get; set; }
    public string? Location { get; set; }
    public string? Asn { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime ExpiresAt { get; set; }
    public DateTime? LastUsedAt { get; set; }
    public DateTime? RevokedAt { get; set; }
    /// <summary>
    /// A bare id with no navigation property, null until a replacement is recorded.
    /// </summary>
    public Guid? ReplacedByTokenId { get; set; }

    public User User { get; set; } = null!;
}
