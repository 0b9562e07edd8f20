/*
 * Normalizes and validates a document-path qualifier into a value whose equality follows its
 * normalized text.
 */
namespace AlraLix.Domain.Authorization;

public sealed record PermissionDocumentPath
{
    public const int MaximumLength = 400;
    public const int MaximumSegmentLength = 200;

    private PermissionDocumentPath(string value) => Value = value;

    public string Value { get; }

    public static PermissionDocumentPath Parse(string path)
    {
        if (string.IsNullOrWhiteSpace(path))
            throw new ArgumentException("A document path qualifier cannot be empty.", nameof(path));

        // Backslashes become slashes and empty segments are dropped, so the input " a\b//c/ "
        // becomes "a/b/c". A string made only of separators leaves no segments and is rejected.
        var segments = path.Trim().Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries);
        if (segments.Length == 0 || segments.Any(segment => segment is "." or ".."))
            throw new ArgumentException("Document paths cannot contain traversal segments.", nameof(path));
        if (segments.Any(segment => segment.Length > MaximumSegmentLength))
            throw new ArgumentException($"Document path segments cannot exceed {MaximumSegmentLength} characters.", nameof(path));

        var normalized = string.Join('/', segments);
        // The total limit is checked after joining, so it applies to the normalized form rather
        // than to input with extra separators.
        if (normalized.Length > MaximumLength)
            throw new ArgumentException($"Document paths cannot exceed {MaximumLength} characters.", nameof(path));

        return new PermissionDocumentPath(normalized);
    }

    public override string ToString() => Value;
}
