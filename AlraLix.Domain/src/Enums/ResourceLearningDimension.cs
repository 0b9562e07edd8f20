/*
 * Resource dimensions that learning can target; None (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum ResourceLearningDimension
{
    None = 0,
    GpuVram = 1,
    HostRam = 2,
    ScratchStorage = 3,
    GpuCount = 4,
    Runtime = 5,
    CapabilityClass = 6,
    PipelineRouting = 7,
}
