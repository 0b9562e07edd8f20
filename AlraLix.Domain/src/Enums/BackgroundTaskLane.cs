/*
 * Background task lanes with explicit numbers, so reordering members does not change their values.
 */
namespace AlraLix.Domain.Enums;

public enum BackgroundTaskLane
{
    General = 0,
    UploadFinalization = 1,
    Maintenance = 2,
    Volume = 3
}
