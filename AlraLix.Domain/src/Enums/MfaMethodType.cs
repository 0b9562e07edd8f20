/*
 * Supported MFA method kinds; Email is zero and so is the default.
 */
namespace AlraLix.Domain.Enums;

public enum MfaMethodType
{
    Email = 0,
    Totp = 1,
    Passkey = 2,
}
