/*
 * Scopes a permission assignment can target, serialized as names rather than integers.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionAssignmentScopeTypeDto
{
    Organization = 0,
    Cluster = 1,
    Location = 2,
}
