/*
 * Checkpoint archive formats; TarGzipV1 is the only member, with value zero.
 */
namespace AlraLix.Domain.Enums;

public enum PipelineCheckpointArchiveFormat
{
    TarGzipV1 = 0,
}
