/*
 * An empty permissions contract class; it declares no properties or methods.
 */
namespace AlraLix.Contracts.Permissions;

public class PermissionCutoverGateIssueDto
{
}
