/*
 * Data shapes for a paged listing of stored assets under a prefix. Each item has a key, a size and
 * optional timestamps and URL, and the response adds continuation state.
 */
namespace AlraLix.Contracts.Assets;

public class AssetListItem
{
    public string Key { get; set; } = string.Empty;
    public long SizeBytes { get; set; }
    public DateTimeOffset? LastModified { get; set; }
    public string? Url { get; set; }
    public DateTimeOffset? ExpiresAt { get; set; }
}

public class AssetListResponse
{
    public string Prefix { get; set; } = string.Empty;
    public List<AssetListItem> Items { get; set; } = new();
    public bool IsTruncated { get; set; }
    /// <summary>
    /// Null unless a caller sets it, and nothing in this class ties it to IsTruncated or
    /// HasNextPage.
    /// </summary>
    public string? NextContinuationToken { get; set; }
    public bool HasNextPage { get; set; }
}
