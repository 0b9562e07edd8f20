/*
 * Where a shared resource access grant came from: workflow, legacy contributor, or migration.
 */
namespace AlraLix.Domain.Authorization;

public enum SharedResourceAccessSource
{
    Workflow,
    LegacyContributor,
    Migration,
}
