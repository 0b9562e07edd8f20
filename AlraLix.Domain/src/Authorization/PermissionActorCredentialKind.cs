/*
 * Kinds of credential an acting permission actor can present.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionActorCredentialKind
{
    UserSession,
    PersonalAccessToken,
    PlatformAdministrator,
    System,
    Migration,
    ExternalLink,
}
