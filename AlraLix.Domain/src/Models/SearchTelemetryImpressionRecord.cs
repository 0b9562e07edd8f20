/*
 * Records one search as shown to a user: who searched, the term, the mode and scope applied,
 * whether more pages follow, and the results shown.
 */
namespace AlraLix.Domain.Models
{
    public sealed class SearchTelemetryImpressionRecord
    {
        public Guid SearchId { get; init; }
        public Guid ActingUserId { get; init; }
        public string Term { get; init; } = string.Empty;
        public string AppliedMode { get; init; } = string.Empty;
        public SearchScopeFilter Scope { get; init; } = new();
        public bool IncludeShared { get; init; }
        public DateTime SearchedAtUtc { get; init; }
        public bool HasNextPage { get; init; }
        public IReadOnlyList<SearchTelemetryImpressionResultRecord> Results { get; init; } =
            Array.Empty<SearchTelemetryImpressionResultRecord>();
        /// <summary>
        /// Nullable, so a record can be kept without an authorization fingerprint.
        /// </summary>
        public string? AuthorizationFingerprint { get; init; }
    }
}
