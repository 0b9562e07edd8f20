/*
 * Kinds of change applied to a permission assignment, serialized by member name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionAssignmentMutationKindDto
{
    Create = 0,
    Update = 1,
    Reset = 2,
    Delete = 3,
}
