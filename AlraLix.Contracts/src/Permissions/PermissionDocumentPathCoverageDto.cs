/*
 * Whether a document path is fully or partly covered, serialized by name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionDocumentPathCoverageDto
{
    Full = 0,
    Partial = 1,
}
