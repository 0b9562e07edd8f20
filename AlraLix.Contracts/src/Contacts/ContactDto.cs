/*
 * Carries one contact record: ScopeType and ScopeId together name what the contact belongs to, and
 * the nullable text fields and phone list hold its details.
 */
using AlraLix.Contracts.Users;

namespace AlraLix.Contracts.Contacts;

public class ContactDto
{
    public Guid Id { get; set; }

    public ContactScopeTypeDto ScopeType { get; set; }

    public Guid ScopeId { get; set; }

    public ContactTypeDto Type { get; set; }

    public ContactModeDto Mode { get; set; }

    public Guid? UserId { get; set; }

    public string? CompanyName { get; set; }

    public string? ContactPerson { get; set; }

    public string? Email { get; set; }

    public string? Phone { get; set; }

    public string? Address { get; set; }

    public string? Notes { get; set; }

    /// <summary>
    /// Starts as an empty array, so a contact built without phone numbers serializes an empty list
    /// instead of null.
    /// </summary>
    public IReadOnlyList<UserPhoneNumberDto> PhoneNumbers { get; set; } =
        Array.Empty<UserPhoneNumberDto>();

    public DateTime CreatedAt { get; set; }

    public DateTime? UpdatedAt { get; set; }
}
