/*
 * Permission enforcement mode of an organization: Legacy, Shadow, or Enforced.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationPermissionMode
{
    Legacy,
    Shadow,
    Enforced,
}
