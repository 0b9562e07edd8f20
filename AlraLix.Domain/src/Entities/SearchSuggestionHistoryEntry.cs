using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Fixed-length selected query used for empty-query prefix suggestions.
/// This table deliberately does not satisfy <see cref="IAuditableEntity"/>.
/// </summary>
public class SearchSuggestionHistoryEntry
{
    public Guid Id { get; set; }

    public Guid SearchedByUserId { get; set; }

    /// <summary>
    /// Suggestions match on this term as a prefix.
    /// </summary>
    public string Term { get; set; } = string.Empty;

    public Guid[] OrganizationIds { get; set; } = [];

    public Guid[] ClusterIds { get; set; } = [];

    public Guid[] LocationIds { get; set; } = [];

    public DateTime SearchedAtUtc { get; set; }

    /// <summary>
    /// Together with the scope owner and the fingerprint, this keeps suggestions apart between
    /// authorization contexts.
    /// </summary>
    public bool IsSharedContext { get; set; }

    public OwnerType? ScopeOwnerType { get; set; }

    public Guid? ScopeOwnerId { get; set; }

    /// <summary>
    /// Versioned fingerprint of the server-derived authorized search context.
    /// It is lower-hex HMAC-SHA256 (64 characters), uses the dedicated HMAC
    /// key purpose, is never the raw filter tuple, and must not be reversed or
    /// treated as a raw context identifier.
    /// </summary>
    public string? AuthorizationFingerprint { get; set; }
}
