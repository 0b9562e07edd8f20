namespace AlraLix.Domain.Services;

/// <summary>
/// Pipeline run placement: empty <c>required_capability_class</c> or the literal
/// <see cref="DefaultCapabilityClass"/> is not an explicit tier requirement —
/// any worker's declared <c>capability_class</c> qualifies (manual CLI /
/// legacy benchmark behaviour). Only a non-default tag participates in the
/// strict match used by production tier claim queries (for example "cpu.16p"
/// matched to cpu.16p workers).
/// </summary>
public static class WorkerCapabilityClassRules
{
    public const string DefaultCapabilityClass = "default";

    /// <summary>
    /// Null, whitespace or "default" in any case or padding means no tier requirement.
    /// </summary>
    public static bool IsExplicitRequirement(string? requiredCapabilityClass)
    {
        return !string.IsNullOrWhiteSpace(requiredCapabilityClass)
               && !string.Equals(
                   requiredCapabilityClass.Trim(),
                   DefaultCapabilityClass,
                   StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Without an explicit requirement any worker qualifies, even one with no class; otherwise the
    /// trimmed tags must match ignoring case.
    /// </summary>
    public static bool WorkerSatisfiesRequirement(string? workerCapabilityClass, string? requiredCapabilityClass)
    {
        string required = requiredCapabilityClass?.Trim() ?? string.Empty;
        return !IsExplicitRequirement(required)
               || string.Equals(
                   workerCapabilityClass?.Trim(),
                   required,
                   StringComparison.OrdinalIgnoreCase);
    }
}
