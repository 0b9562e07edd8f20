/*
 * An empty user contract class with no properties or methods.
 */
namespace AlraLix.Contracts.Auth;

public class UserDto
{
}
