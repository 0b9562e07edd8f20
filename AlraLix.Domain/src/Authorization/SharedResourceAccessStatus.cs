/*
 * Whether a shared resource access grant is active or revoked.
 */
namespace AlraLix.Domain.Authorization;

public enum SharedResourceAccessStatus
{
    Active,
    Revoked,
}
