/*
 * An empty service model class with no members declared.
 */
namespace AlraLix.Domain.Services;

public sealed class ProfilePictureCrop
{
}
