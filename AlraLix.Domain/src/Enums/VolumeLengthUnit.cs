/*
 * Length units for volume input: Metre (0) or Millimetre (1).
 */
namespace AlraLix.Domain.Enums;

public enum VolumeLengthUnit
{
    Metre = 0,
    Millimetre = 1,
}
