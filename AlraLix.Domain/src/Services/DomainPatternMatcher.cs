/*
 * Normalizes and matches host patterns for domain allow-lists. Input is split on commas and line
 * breaks. Each entry is reduced to a lowercase host, with scheme, path, query, fragment, port and
 * trailing dots removed, and then validated. Storage removes duplicates, keeps first-seen order
 * and joins entries with newlines under a length cap; there, an invalid entry throws. Matching
 * normalizes the host the same way, skips invalid entries and tests each remaining entry, where
 * '*' matches any run of characters, dots included.
 */
namespace AlraLix.Domain.Services;

public static class DomainPatternMatcher
{
    /// <summary>
    /// The cap is checked against the newline-joined normalized text, not against the raw input.
    /// </summary>
    public const int MaxStoredListLength = 4000;
    public const int MaxPatternLength = 253;

    private static readonly char[] PatternSeparators = ['\r', '\n', ','];
    private static readonly char[] UrlPathSeparators = ['/', '?', '#'];

    /// <summary>
    /// One invalid entry rejects the whole list with an InvalidOperationException; null or
    /// whitespace input gives an empty string.
    /// </summary>
    public static string NormalizePatternListForStorage(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }

        var patterns = new List<string>();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var rawPattern in SplitPatterns(value))
        {
            var pattern = NormalizePattern(rawPattern);
            ValidatePattern(pattern);
            // Patterns are already lowercased, so the case-insensitive set in effect removes exact
            // repeats; for example "A.com, a.com" stores "a.com".
            if (seen.Add(pattern))
            {
                patterns.Add(pattern);
            }
        }

        var normalized = string.Join('\n', patterns);
        if (normalized.Length > MaxStoredListLength)
        {
            throw new InvalidOperationException(
                $"Domain pattern list must be at most {MaxStoredListLength} characters.");
        }

        return normalized;
    }

    public static IReadOnlyList<string> ParsePatternList(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return Array.Empty<string>();
        }

        // Parsing reruns storage normalization, so an invalid entry throws here too instead of
        // being skipped.
        var normalized = NormalizePatternListForStorage(value);
        return normalized.Length == 0
            ? Array.Empty<string>()
            : normalized.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    }

    public static bool IsHostMatch(string? host, string? patternList)
    {
        var normalizedHost = NormalizeHost(host);
        if (normalizedHost.Length == 0 || string.IsNullOrWhiteSpace(patternList))
        {
            return false;
        }

        foreach (var rawPattern in SplitPatterns(patternList))
        {
            string pattern;
            try
            {
                pattern = NormalizePattern(rawPattern);
                ValidatePattern(pattern);
            }
            catch (InvalidOperationException)
            {
                // An invalid entry is skipped so that it cannot stop later valid entries from
                // matching.
                continue;
            }

            if (MatchesPattern(normalizedHost, pattern))
            {
                return true;
            }
        }

        return false;
    }

    private static IEnumerable<string> SplitPatterns(string value)
        => value.Split(PatternSeparators, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

    private static string NormalizePattern(string pattern)
    {
        var value = pattern.Trim();
        if (Uri.TryCreate(value, UriKind.Absolute, out var absoluteUri) && !string.IsNullOrWhiteSpace(absoluteUri.Host))
        {
            value = absoluteUri.Host;
        }
        else
        {
            // Without a usable Uri host, "example.com/a?b" is cut to "example.com" here.
            var pathOrQueryIndex = value.IndexOfAny(UrlPathSeparators);
            if (pathOrQueryIndex >= 0)
            {
                value = value[..pathOrQueryIndex];
            }

            var portIndex = value.LastIndexOf(':');
            // The port is removed only with exactly one colon and digits after it; "host:" also
            // becomes "host", because All is true on an empty suffix.
            if (portIndex > 0
                && value.IndexOf(':') == portIndex
                && value[(portIndex + 1)..].All(char.IsDigit))
            {
                value = value[..portIndex];
            }
        }

        // Trailing dots are removed, so "example.com." and "example.com" compare equal.
        return value.Trim().TrimEnd('.').ToLowerInvariant();
    }

    private static string NormalizeHost(string? host)
    {
        if (string.IsNullOrWhiteSpace(host))
        {
            return string.Empty;
        }

        // Hosts use the pattern normalization, so a host given with a port or as a URL still
        // compares correctly.
        return NormalizePattern(host);
    }

    private static void ValidatePattern(string pattern)
    {
        if (string.IsNullOrWhiteSpace(pattern))
        {
            throw new InvalidOperationException("Domain pattern cannot be empty.");
        }

        if (pattern.Length > MaxPatternLength)
        {
            throw new InvalidOperationException($"Domain pattern '{pattern}' must be at most {MaxPatternLength} characters.");
        }

        if (!pattern.Any(char.IsLetterOrDigit))
        {
            throw new InvalidOperationException("Domain pattern must include at least one domain character.");
        }

        if (pattern.StartsWith(".", StringComparison.Ordinal)
            || pattern.EndsWith(".", StringComparison.Ordinal)
            || pattern.Contains("..", StringComparison.Ordinal))
        {
            throw new InvalidOperationException($"Domain pattern '{pattern}' is invalid.");
        }

        foreach (var label in pattern.Split('.'))
        {
            ValidateLabel(pattern, label);
        }
    }

    private static void ValidateLabel(string pattern, string label)
    {
        // Each dot-separated label must be 1 to 63 characters.
        if (label.Length is 0 or > 63)
        {
            throw new InvalidOperationException($"Domain pattern '{pattern}' is invalid.");
        }

        if (label.StartsWith("-", StringComparison.Ordinal) || label.EndsWith("-", StringComparison.Ordinal))
        {
            throw new InvalidOperationException($"Domain pattern '{pattern}' is invalid.");
        }

        foreach (var character in label)
        {
            // Only lowercase ASCII letters, digits, '-' and '*' pass, so underscores and non-ASCII
            // characters reject the pattern.
            var allowed = character is >= 'a' and <= 'z' or >= '0' and <= '9' or '-' or '*';
            if (!allowed)
            {
                throw new InvalidOperationException($"Domain pattern '{pattern}' is invalid.");
            }
        }
    }

    private static bool MatchesPattern(string host, string pattern)
    {
        if (!pattern.Contains('*', StringComparison.Ordinal))
        {
            return string.Equals(host, pattern, StringComparison.OrdinalIgnoreCase);
        }

        // Segments between stars are found left to right, each searched after the end of the
        // previous match, and the first segment must sit at the start of the host.
        var index = 0;
        var segments = pattern.Split('*');
        for (var i = 0; i < segments.Length; i++)
        {
            var segment = segments[i];
            if (segment.Length == 0)
            {
                continue;
            }

            var foundAt = host.IndexOf(segment, index, StringComparison.OrdinalIgnoreCase);
            if (foundAt < 0 || (i == 0 && foundAt != 0))
            {
                return false;
            }

            index = foundAt + segment.Length;
        }

        // "*.example.com" splits into "" and ".example.com". It matches "a.b.example.com", where
        // the tail is found at 3 and ends the host. It does not match "example.com". A lone "*"
        // matches any host.
        var lastSegment = segments[^1];
        return lastSegment.Length == 0 || host.EndsWith(lastSegment, StringComparison.OrdinalIgnoreCase);
    }
}
