/*
 * Names the failure classes a job execution can record, each with an explicit integer. None is
 * zero and so is the enum's default value, and numbering continues past Unknown (8) with
 * ImageNotFound (9) onward.
 */
namespace AlraLix.Domain.Enums;

public enum JobExecutionFailureClass
{
    None = 0,
    WorkerLost = 1,
    WorkerRejected = 2,
    PackageInvalid = 3,
    ObjectStorageTransient = 4,
    PipelineFailed = 5,
    OutputUploadFailed = 6,
    Cancelled = 7,
    Unknown = 8,
    ImageNotFound = 9,
    RegistryUnauthorized = 10,
    DigestMismatch = 11,
    ImagePullTimeout = 12,
    ContainerRuntimeUnavailable = 13,
    GpuVramExhausted = 14,
    HostRamExhausted = 15,
    ScratchStorageExhausted = 16,
    ImagePullTransient = 17,
    LostApiConnectivity = 18,
    InvalidRuntimeMetadata = 19,
    ScratchStorageUnavailable = 20,
}
