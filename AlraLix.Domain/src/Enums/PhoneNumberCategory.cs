/*
 * Categories for a phone number; Work is zero, the default value.
 */
namespace AlraLix.Domain.Enums;

public enum PhoneNumberCategory
{
    Work = 0,
    Private = 1,
    Mobile = 2,
    Landline = 3,
    Other = 4,
}
