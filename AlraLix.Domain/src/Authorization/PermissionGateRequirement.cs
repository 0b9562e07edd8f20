/*
 * Prerequisites a permission gate can demand: active membership or a view capability.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionGateRequirement
{
    ActiveOrganizationMembership,
    OrganizationView,
    ClusterView,
    LocationView,
}
