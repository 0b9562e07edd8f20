/*
 * Shapes for reading a user profile and for updating one, including phone numbers tagged by
 * category and an optional profile picture link that has an expiry.
 */
namespace AlraLix.Contracts.Users;

public class UpdateUserRequest
{
    /// <summary>
    /// Every field is nullable, so a request can leave any field unset; the type itself puts no
    /// limits on any value.
    /// </summary>
    public string? Username { get; set; }
    public string? Email { get; set; }
    public string? DisplayName { get; set; }
    public string? CompanyName { get; set; }
    public string? Address { get; set; }
    public IReadOnlyList<UpdateUserPhoneNumberRequest>? PhoneNumbers { get; set; }
    public string? Password { get; set; }
    public UserLanguageDto? Language { get; set; }
}

public class UserProfileDto
{
    public Guid Id { get; set; }
    public string Username { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    /// <summary>
    /// Starts as true when the object is built, so an instance reports an unknown user only when
    /// this is set to false.
    /// </summary>
    public bool IsKnown { get; set; } = true;
    public string? DisplayName { get; set; }
    public string? CompanyName { get; set; }
    public string? Address { get; set; }
    public UserProfilePictureDto? ProfilePicture { get; set; }
    public IReadOnlyList<UserPhoneNumberDto> PhoneNumbers { get; set; } = [];
    /// <summary>
    /// Nullable but defaults to German, so a new instance, or a deserialized payload that leaves
    /// the field out, reports German; it is null only when null is assigned.
    /// </summary>
    public UserLanguageDto? Language { get; set; } = UserLanguageDto.German;
}

public class UserProfilePictureDto
{
    public string Url { get; set; } = string.Empty;
    public string ContentType { get; set; } = "image/png";
    public long SizeBytes { get; set; }
    public DateTime UpdatedAt { get; set; }
    public DateTimeOffset ExpiresAt { get; set; }
}

public class UserPhoneNumberDto
{
    public PhoneNumberCategoryDto Category { get; set; }
    public string Number { get; set; } = string.Empty;
}

public class UpdateUserPhoneNumberRequest
{
    public PhoneNumberCategoryDto Category { get; set; }
    public string Number { get; set; } = string.Empty;
}
