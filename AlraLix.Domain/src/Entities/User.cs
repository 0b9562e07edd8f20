using System.Text.Json.Serialization;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Account record; sign-in factors and trusted devices refer to it by UserId.
/// </summary>
public class User
{
    public Guid Id { get; set; }
    public string Username { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string? DisplayName { get; set; }
    public string? CompanyName { get; set; }
    public string? Address { get; set; }

    /// <summary>
    /// Profile picture storage location. Stored as separate Bucket+ObjectKey (not a combined
    /// "bucket/key" string) because only one bucket is configured today, but a future per-tenant
    /// or per-region setup may split it — keeping them separate lets the configured bucket change
    /// without rewriting stored keys. Null when no picture has been uploaded.
    /// </summary>
    public string? ProfilePictureBucket { get; set; }
    public string? ProfilePictureObjectKey { get; set; }
    public string? ProfilePictureContentType { get; set; }
    public long? ProfilePictureSizeBytes { get; set; }
    public DateTime? ProfilePictureUpdatedAt { get; set; }

    /// <summary>
    /// Kept out of JSON output; the stored comparison form of Email, kept alongside the displayed
    /// value.
    /// </summary>
    [JsonIgnore]
    public string NormalizedEmail { get; set; } = string.Empty;
    /// <summary>
    /// Only a hash is stored, so the password cannot be read back.
    /// </summary>
    public string PasswordHash { get; set; } = string.Empty;
    /// <summary>
    /// New accounts start active; this flag is separate from RegistrationRejected.
    /// </summary>
    public bool IsActive { get; set; } = true;

    /// <summary>
    /// Set by an Internal Org Admin via Reject, rather than hard-deleting the row. Kept distinct from
    /// <see cref="IsActive"/> (admin-disable) so a rejected registration can still log in and see its
    /// own accounting. Cleared if the user is later (re-)added to an org.
    /// </summary>
    public bool RegistrationRejected { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
    /// <summary>
    /// Admin privilege level, kept on the user itself rather than on an org membership.
    /// </summary>
    public AdminRole AdminRole { get; set; }

    /// <summary>The UI language the user picked in their profile. English by default.</summary>
    public UserLanguage Language { get; set; }

    /// <summary>The IANA time zone (tz database) the user picked in their profile, used to render
    /// dates/times in the UI. Null (unset) falls back to UTC.</summary>
    public string? TimeZoneId { get; set; }

    /// <summary>
    /// Collections start empty rather than null on a new instance.
    /// </summary>
    public ICollection<OrgMembership> Memberships { get; set; } = new List<OrgMembership>();
    public ICollection<Contact> Contacts { get; set; } = new List<Contact>();
    public ICollection<UserPhoneNumber> PhoneNumbers { get; set; } = new List<UserPhoneNumber>();
}
