/*
 * Result of a monthly job charge commit: monthly and lifetime usage, the charge, its job, and a
 * replay flag.
 */
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public sealed record OrganizationMonthlyJobChargeCommitResult(
    OrganizationMonthlyJobUsage Usage,
    OrganizationLifetimeJobUsage LifetimeUsage,
    OrganizationMonthlyJobUsageCharge Charge,
    Job Job,
    bool IsReplay);
