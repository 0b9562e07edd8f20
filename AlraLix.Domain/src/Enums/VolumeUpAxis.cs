/*
 * Up axis choices are X (0), Y (1) and Z (2); the default is X.
 */
namespace AlraLix.Domain.Enums;

public enum VolumeUpAxis
{
    X = 0,
    Y = 1,
    Z = 2,
}
