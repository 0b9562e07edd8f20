/*
 * Supported user languages, implicitly numbered German 0 and English 1.
 */
namespace AlraLix.Contracts.Users;

public enum UserLanguageDto
{
    German,
    English
}
