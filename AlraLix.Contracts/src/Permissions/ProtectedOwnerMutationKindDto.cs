/*
 * Kinds of change made to a protected owner, serialized by name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ProtectedOwnerMutationKindDto
{
    Add = 0,
    Transfer = 1,
    Remove = 2,
}
