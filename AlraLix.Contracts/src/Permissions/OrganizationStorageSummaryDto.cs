/*
 * Storage enums serialized by name: how an organization's storage limit override is resolved,
 * which storage pool is meant, and permission ceiling levels.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum OrganizationStorageOverrideModeDto
{
    InheritEntitlementDefault = 0,
    Finite = 1,
    Unlimited = 2,
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum OrganizationStoragePoolDto
{
    Document = 0,
    Bundle = 1,
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionCeilingValueDto
{
    Unavailable = 0,
    Allow = 1,
    Read = 2,
    Write = 3,
}
