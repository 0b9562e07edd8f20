/*
 * Holds a URL together with the time at which it expires.
 */
namespace AlraLix.Domain.Services;

public record PresignedUrl(string Url, DateTimeOffset ExpiresAt);
