/*
 * Pairs a descriptor key with the operational limit value assigned to it.
 */
namespace AlraLix.Domain.Authorization;

public sealed record EntitlementOperationalLimit(
    string DescriptorKey,
    OperationalLimitValue Value);
