namespace AlraLix.Domain.Services;

/// <summary>
/// Global user-email key normalization (trim + invariant lowercase) for DB compare and DTO output.
/// </summary>
public static class UserEmailNormalizer
{
    public static string Normalize(string? email) => email?.Trim().ToLowerInvariant() ?? string.Empty;

    /// <summary>
    /// Keeps the user's casing for storage and only strips surrounding whitespace.
    /// </summary>
    public static string TrimForStorage(string? email) => email?.Trim() ?? string.Empty;
}
