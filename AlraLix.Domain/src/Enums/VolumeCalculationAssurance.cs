/*
 * Volume calculation assurance kinds; both members are server-calculated variants.
 */
namespace AlraLix.Domain.Enums;

public enum VolumeCalculationAssurance
{
    ServerCalculatedFromClientSnapshot = 0,
    ServerCalculatedFromIndexedModelGeometry = 1,
}
