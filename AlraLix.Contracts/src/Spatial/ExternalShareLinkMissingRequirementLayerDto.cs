/*
 * Layers of checks an external share link can fail, reported by member name when a requirement is
 * missing.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Spatial;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ExternalShareLinkMissingRequirementLayerDto
{
    OrdinaryAcl = 0,
    EntitlementCeiling = 1,
    CredentialCeiling = 2,
    VisibilityGate = 3,
    ActionPrerequisite = 4,
    FinalValue = 5,
}
