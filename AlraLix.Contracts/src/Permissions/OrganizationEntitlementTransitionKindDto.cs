/*
 * Kinds of organization entitlement transition, written to and read from JSON by member name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum OrganizationEntitlementTransitionKindDto
{
    VersionChange = 0,
    Suspend = 1,
    Resume = 2,
    Activate = 3,
    ExpiryChange = 4,
}
