/*
 * Results of listing stored objects, with a continuation token for further pages.
 */
namespace AlraLix.Domain.Services;

public record AssetObjectInfo(string Key, long SizeBytes, DateTimeOffset? LastModified);

public record AssetListResult(IReadOnlyList<AssetObjectInfo> Items, bool IsTruncated, string? NextContinuationToken);
