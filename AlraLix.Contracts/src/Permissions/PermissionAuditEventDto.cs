/*
 * Audit enums for permission events: the outcome of the attempt, where the acting party came from
 * and which credential it used, all serialized by member name.
 */
using System.Text.Json.Serialization;

namespace AlraLix.Contracts.Permissions;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionAuditResultDto
{
    Succeeded = 0,
    Denied = 1,
    Conflicted = 2,
    Failed = 3,
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionAuditActorSourceDto
{
    User = 0,
    System = 1,
    Migration = 2,
    ExternalLink = 3,
}

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum PermissionAuditActorCredentialKindDto
{
    UserSession = 0,
    PersonalAccessToken = 1,
    PlatformAdministrator = 2,
    System = 3,
    Migration = 4,
    ExternalLink = 5,
}
