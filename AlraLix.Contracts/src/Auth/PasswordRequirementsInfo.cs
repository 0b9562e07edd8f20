/*
 * An empty class in the auth contracts; it declares no members.
 */
namespace AlraLix.Contracts.Auth;

public class PasswordRequirementsInfo
{
}
