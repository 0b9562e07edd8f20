/*
 * Operations a share-link preflight check can be run for, serialized by name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Spatial;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum ExternalShareLinkPreflightOperationDto
{
    Create = 0,
    Manage = 1,
}
