namespace AlraLix.Domain.Enums;

public enum AdminRole
{
    /// <summary>
    /// Values are ordered by growing authority.
    /// </summary>
    None,   // 0 - regular user, no admin access
    Normal, // 1 - can manage resources but not user accounts or settings
    Full    // 2 - full administrative access
}
