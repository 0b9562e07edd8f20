namespace AlraLix.Observability
{
    /// <summary>
    /// Naming shared by the back end's metrics: each name is the snake_case suffix under the
    /// "alralix_" prefix, so every metric of the back end sorts together.
    /// </summary>
    public static class ObservabilityConventions
    {
        public const string MetricPrefix = "alralix_";

        public static string BuildMetricName(string suffix) => MetricPrefix + suffix;
    }
}
