/*
 * Stable string keys for operational limits; each value equals its own member name through nameof,
 * so renaming a member changes the key wherever it is stored or compared.
 */
namespace AlraLix.Domain.Authorization;

public static class OperationalLimitKeys
{
    public const string JobsPerUtcMonth = nameof(JobsPerUtcMonth);
    public const string JobsPerOrganizationLifetime = nameof(JobsPerOrganizationLifetime);
    public const string MaxClustersPerOrganization = nameof(MaxClustersPerOrganization);
    public const string MaxLocationsPerOrganization = nameof(MaxLocationsPerOrganization);
    public const string MaxMembersPerOrganization = nameof(MaxMembersPerOrganization);
    public const string DefaultDocumentStorageBytes = nameof(DefaultDocumentStorageBytes);
    public const string DefaultBundleStorageBytes = nameof(DefaultBundleStorageBytes);
}
