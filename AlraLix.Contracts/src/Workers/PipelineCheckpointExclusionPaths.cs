/*
 * Checks and canonicalizes checkpoint exclusion paths, and tests whether a relative path falls
 * under one. Normalize throws ArgumentException on the first bad entry, so it rejects the whole
 * list. Otherwise it turns backslashes into slashes, strips trailing slashes and returns the paths
 * in ordinal order. IsExcluded expects exclusions already in that form, since it matches by exact
 * string or by prefix plus a slash.
 */
using System.Text.Json;

namespace AlraLix.Contracts.Workers;

public static class PipelineCheckpointExclusionPaths
{
    public const string WorkerResumeRoot = ".pix-resume";

    public static IReadOnlyList<string> Normalize(IEnumerable<string>? paths)
    {
        // A null input counts as an empty list and yields an empty result.
        var raw = paths?.ToArray() ?? [];
        // At most 256 entries are allowed; 257 throws before any entry is examined.
        if (raw.Length > 256)
        {
            throw new ArgumentException("Checkpoint exclusion count exceeds the contract limit.");
        }

        var normalized = new List<string>(raw.Length);
        var seen = new HashSet<string>(StringComparer.Ordinal);
        foreach (var value in raw)
        {
            // Surrounding whitespace is rejected, not trimmed, because the value must equal its
            // own Trim.
            if (string.IsNullOrWhiteSpace(value) ||
                !string.Equals(value, value.Trim(), StringComparison.Ordinal) ||
                value.IndexOf('\0') >= 0 ||
                value.StartsWith('/') ||
                value.StartsWith('\\') ||
                Path.IsPathRooted(value))
            {
                throw new ArgumentException("Checkpoint exclusions must be non-empty relative scratch paths.");
            }

            // For example, a\b/ becomes a/b.
            var canonical = value.Replace('\\', '/').TrimEnd('/');
            // Drive forms such as C:/x are caught here even on systems where Path.IsPathRooted
            // treats them as relative, and each path may hold at most 4096 characters.
            if (canonical.Length == 0 ||
                canonical.Length > 4096 ||
                IsWindowsDrivePath(canonical))
            {
                throw new ArgumentException("Checkpoint exclusion path is empty, rooted, or exceeds the contract limit.");
            }

            // Splitting on slash exposes doubled slashes and dot segments: a//b gives an empty
            // segment, and a/../b or ./a contain dot segments, so all are rejected.
            if (canonical.Split('/').Any(segment =>
                segment.Length == 0 || segment == "." || segment == ".."))
            {
                throw new ArgumentException("Checkpoint exclusion paths cannot contain empty, current, or parent segments.");
            }

            // Duplicates are judged after canonicalizing, so a/b and a\b collide; the comparison
            // is case-sensitive, so A and a do not.
            if (!seen.Add(canonical))
            {
                throw new ArgumentException("Checkpoint exclusion paths must be unique after normalization.");
            }

            normalized.Add(canonical);
        }

        // Ordinal sorting gives the same order for the same set of paths however they were
        // supplied.
        normalized.Sort(StringComparer.Ordinal);
        // The 32768-byte limit counts the UTF-8 JSON array text, including quotes, commas and
        // escapes, not just the path characters.
        var encoded = System.Text.Json.JsonSerializer.Serialize(normalized);
        if (System.Text.Encoding.UTF8.GetByteCount(encoded) > 32768)
        {
            throw new ArgumentException("Checkpoint exclusions exceed the contract byte limit.");
        }

        return normalized;
    }

    /// <summary>
    /// Matches an exact exclusion or any path beneath it: with exclusion cache, both cache and
    /// cache/x match, but cachex does not.
    /// </summary>
    public static bool IsExcluded(string relativePath, IReadOnlySet<string> exclusions)
    {
        if (exclusions.Contains(relativePath))
        {
            return true;
        }

        // Scans every exclusion in turn with an ordinal, case-sensitive comparison, so the cost
        // grows with the number of exclusions.
        foreach (var exclusion in exclusions)
        {
            if (relativePath.StartsWith(exclusion + "/", StringComparison.Ordinal))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True for an ASCII letter followed by a colon, such as C: or c:foo.
    /// </summary>
    private static bool IsWindowsDrivePath(string path)
    {
        return path.Length >= 2 &&
               char.IsAsciiLetter(path[0]) &&
               path[1] == ':';
    }
}
