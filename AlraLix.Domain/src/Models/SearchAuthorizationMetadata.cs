/*
 * Holds the version counters that search authorization is checked against for one organization.
 * The constructor validates every value and throws if one is invalid, so any instance has a
 * non-empty organization id and non-negative counters. Zero is accepted for each counter.
 */
using System;

namespace AlraLix.Domain.Models
{
    public sealed record SearchAuthorizationMetadata
    {
        public const int CurrentSchemaVersion = 1;

        public SearchAuthorizationMetadata(
            Guid organizationId,
            long permissionVersion,
            long policyVersion,
            Guid? entitlementVersionId,
            long searchProjectionGeneration)
        {
            // A null entitlement id passes this check, and only Guid.Empty is refused. The message
            // is generic and does not name the failing argument.
            if (organizationId == Guid.Empty
                || permissionVersion < 0
                || policyVersion < 0
                || entitlementVersionId == Guid.Empty
                || searchProjectionGeneration < 0)
            {
                throw new ArgumentException(
                    "Search authorization metadata is invalid.");
            }

            OrganizationId = organizationId;
            PermissionVersion = permissionVersion;
            PolicyVersion = policyVersion;
            EntitlementVersionId = entitlementVersionId;
            SearchProjectionGeneration = searchProjectionGeneration;
        }

        public Guid OrganizationId { get; }
        public long PermissionVersion { get; }
        public long PolicyVersion { get; }
        public Guid? EntitlementVersionId { get; }
        public long SearchProjectionGeneration { get; }
        /// <summary>
        /// The value is not stored, so every instance reports the current constant.
        /// </summary>
        public int SchemaVersion => CurrentSchemaVersion;
    }
}
