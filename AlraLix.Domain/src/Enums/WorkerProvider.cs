/*
 * Worker providers; Unknown (0) is the default, so OnPrem here is 1, not 0.
 */
namespace AlraLix.Domain.Enums;

public enum WorkerProvider
{
    Unknown = 0,
    OnPrem = 1,
    StackIt = 2,
}
