namespace AlraLix.Domain.Entities;

/// <summary>
/// A remembered device for one user; only the hash of the token is stored, so the raw token cannot
/// be recovered from this row.
/// </summary>
public class TrustedDeviceToken
{
    public Guid Id { get; set; }
    public Guid UserId { get; set; }
    public string TokenHash { get; set; } = string.Empty;

    // Derived from the User-Agent (ua-parser) at trust time; admin-viewable/revocable.
    public string? DeviceName { get; set; }
    public string? OsName { get; set; }
    public string? BrowserName { get; set; }
    public string? UserAgent { get; set; }

    // Context snapshot at trust time (IP geo-denormalized; ISP ASN). Mutable by an
    // admin for a device they know belongs to the add-on's user.
    public string? IpAddress { get; set; }
    public string? Location { get; set; }
    public string? Asn { get; set; }

    public DateTime CreatedAt { get; set; }
    /// <summary>
    /// A token counts only while now is before ExpiresAt and RevokedAt is null; either condition
    /// alone ends trust.
    /// </summary>
    public DateTime ExpiresAt { get; set; }
    public DateTime? RevokedAt { get; set; }
    /// <summary>
    /// Null until the token is first presented after being issued.
    /// </summary>
    public DateTime? LastUsedAt { get; set; }

    public User User { get; set; } = null!;
}
