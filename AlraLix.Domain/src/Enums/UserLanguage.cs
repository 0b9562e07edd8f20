/*
 * User languages; German (0) is the default value.
 */
namespace AlraLix.Domain.Enums;

public enum UserLanguage
{
    German = 0,
    English = 1,
}
