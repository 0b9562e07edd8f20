/*
 * Coordinate handedness: Right (0), the default, or Left (1).
 */
namespace AlraLix.Domain.Enums;

public enum VolumeHandedness
{
    Right = 0,
    Left = 1,
}
