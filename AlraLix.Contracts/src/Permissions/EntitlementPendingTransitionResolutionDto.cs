/*
 * How a pending entitlement transition is resolved, serialized as its member name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum EntitlementPendingTransitionResolutionDto
{
    Block = 0,
    Cancel = 1,
    ReplaceTarget = 2,
}
