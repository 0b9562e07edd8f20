/*
 * Maps a configured container command to the executables to try and to a runtime label: an
 * explicit command stands alone, while a blank command or "auto" yields the configured candidates
 * or the built-in defaults.
 */
namespace AlraLix.Worker.Services;

public static class ContainerRuntimeResolver
{
    public const string Auto = "auto";

    private static readonly string[] DefaultCandidates = ["docker", "podman"];

    public static bool IsAuto(string command)
    {
        // Null, blank or any-case "auto", with surrounding padding ignored, all mean auto-detect.
        return string.IsNullOrWhiteSpace(command) || string.Equals(command.Trim(), Auto, StringComparison.OrdinalIgnoreCase);
    }

    public static IReadOnlyList<string> GetCandidateCommands(string command, string candidates)
    {
        if (!IsAuto(command))
        {
            return [command.Trim()];
        }

        // For "podman; docker|Podman", splitting and case-insensitive deduplication keep the
        // first-seen order: podman, docker.
        var configuredCandidates = string.IsNullOrWhiteSpace(candidates)
            ? DefaultCandidates
            : candidates.Split([',', ';', '|'], StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);

        return configuredCandidates
            .Where(candidate => !string.IsNullOrWhiteSpace(candidate))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToArray();
    }

    public static string ResolveKind(string command)
    {
        if (IsAuto(command))
        {
            return Auto;
        }

        var fileName = Path.GetFileNameWithoutExtension(command.Trim());
        // Substring match, so "docker-compose" also yields "docker"; an unrecognised tool returns
        // its bare file name.
        if (fileName.Contains("docker", StringComparison.OrdinalIgnoreCase))
        {
            return "docker";
        }

        if (fileName.Contains("podman", StringComparison.OrdinalIgnoreCase))
        {
            return "podman";
        }

        return fileName;
    }

    public static string FormatCandidates(IReadOnlyList<string> candidates)
    {
        // An empty list gives an empty string rather than a blank join.
        return candidates.Count == 0 ? string.Empty : string.Join(", ", candidates);
    }
}
