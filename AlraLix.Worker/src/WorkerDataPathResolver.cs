/*
 * Turns the configured data locations into absolute paths. The data root falls back to a fixed
 * directory when it is unset or "auto", and the work, Docker config and registry auth paths
 * default to entries under that root. A configured path that still names its location under the
 * fixed directory is moved under the chosen root whenever the root differs. Only strings are
 * computed; nothing on disk is created or checked.
 */
using AlraLix.Worker.Options;

namespace AlraLix.Worker.Services;

/// <summary>
/// Resolves host data paths without assuming the process is allowed to create them.
/// </summary>
public static class WorkerDataPathResolver
{
    public const string DefaultDataRoot = "/var/lib/pixworker";

    public static WorkerDataPaths Resolve(WorkerRuntimeOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);

        string dataRoot = ResolveDataRoot(options.DataRoot);
        string defaultWorkRoot = Path.Combine(dataRoot, "work");
        string defaultDockerConfigPath = Path.Combine(dataRoot, ".docker");
        string defaultRegistryAuthFilePath = Path.Combine(dataRoot, "registry-auth.json");

        // The third argument is where the path would sit under the built-in root, which
        // ResolvePath uses to detect such leftover values.
        string tempRoot = ResolvePath(options.TempRoot, defaultWorkRoot, Path.Combine(DefaultDataRoot, "work"), dataRoot);
        string dockerConfigPath = ResolvePath(options.DockerConfigPath, defaultDockerConfigPath, Path.Combine(DefaultDataRoot, ".docker"), dataRoot);
        string registryAuthFilePath = ResolvePath(options.RegistryAuthFilePath, defaultRegistryAuthFilePath, Path.Combine(DefaultDataRoot, "registry-auth.json"), dataRoot);

        return new WorkerDataPaths(
            DataRoot: dataRoot,
            TempRoot: tempRoot,
            DockerConfigPath: dockerConfigPath,
            RegistryAuthFilePath: registryAuthFilePath);
    }

    public static string ResolveDataRoot(string? configuredDataRoot)
    {
        if (string.IsNullOrWhiteSpace(configuredDataRoot)
            || string.Equals(configuredDataRoot.Trim(), "auto", StringComparison.OrdinalIgnoreCase))
        {
            return NormalizePath(DefaultDataRoot);
        }

        return NormalizePath(configuredDataRoot);
    }

    /// <summary>
    /// Example with DataRoot "/srv/w": a blank TempRoot gives "/srv/w/work",
    /// "/var/lib/pixworker/work" is redirected to "/srv/w/work", and "/tmp/x" is kept. If the root
    /// is the default, configured values are kept as given.
    /// </summary>
    private static string ResolvePath(string? configuredPath, string defaultPath, string legacyDefaultPath, string dataRoot)
    {
        if (string.IsNullOrWhiteSpace(configuredPath))
        {
            return NormalizePath(defaultPath);
        }

        string normalizedConfiguredPath = NormalizePath(configuredPath);
        if (!SamePath(dataRoot, DefaultDataRoot) && SamePath(normalizedConfiguredPath, legacyDefaultPath))
        {
            return NormalizePath(defaultPath);
        }

        return normalizedConfiguredPath;
    }

    /// <summary>
    /// Path.GetFullPath resolves relative paths against the current directory and collapses "." and
    /// ".." segments; callers only pass non-blank values here.
    /// </summary>
    private static string NormalizePath(string path)
    {
        string trimmed = path.Trim();
        return Path.GetFullPath(trimmed);
    }

    /// <summary>
    /// Trailing separators are stripped before comparing, so "/a/" matches "/a"; the comparison
    /// ignores case only on Windows.
    /// </summary>
    private static bool SamePath(string left, string right)
    {
        string normalizedLeft = NormalizePath(left)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        string normalizedRight = NormalizePath(right)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        StringComparison comparison = OperatingSystem.IsWindows()
            ? StringComparison.OrdinalIgnoreCase
            : StringComparison.Ordinal;
        return string.Equals(normalizedLeft, normalizedRight, comparison);
    }
}
