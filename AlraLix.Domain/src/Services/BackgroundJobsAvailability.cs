/*
 * Reports whether enough background-job instances are available, with optional reason codes and
 * volume-specific availability.
 */
namespace AlraLix.Domain.Services;

public sealed record BackgroundJobsAvailability(
    bool IsAvailable,
    int AvailableInstances,
    int MinimumInstances,
    string? ReasonCode = null,
    bool? IsVolumeAvailable = null,
    int? VolumeAvailableInstances = null,
    string? VolumeReasonCode = null);
