/*
 * An empty common contract class; it declares no properties or methods.
 */
namespace AlraLix.Contracts.Common;

public class PermissionValidationIssueDto
{
}
