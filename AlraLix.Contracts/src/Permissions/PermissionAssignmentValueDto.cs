/*
 * Permission assignment values, serialized by name; None is zero and so the default.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionAssignmentValueDto
{
    None = 0,
    Allow = 1,
    Read = 2,
    Write = 3,
}
