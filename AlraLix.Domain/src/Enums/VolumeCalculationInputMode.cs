/*
 * Volume input modes; LegacyPxvs (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum VolumeCalculationInputMode
{
    LegacyPxvs = 0,
    IndexedModelGeometry = 1,
}
