/*
 * Principal kinds that permissions apply to, serialized by member name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionPrincipalTypeDto
{
    User = 0,
    Group = 1,
}
