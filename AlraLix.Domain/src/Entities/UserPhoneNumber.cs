/*
 * One categorized phone number owned by a user through UserId, with SortOrder giving its place
 * among that user's numbers.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class UserPhoneNumber
{
    public Guid Id { get; set; }
    public Guid UserId { get; set; }
    public PhoneNumberCategory Category { get; set; }
    public string Number { get; set; } = string.Empty;
    public int SortOrder { get; set; }

    public User User { get; set; } = null!;
}
