/*
 * Holds one utilization reading: an optional CPU percentage and a list of per-GPU samples.
 */
using System.Collections.Generic;
using AlraLix.Contracts.Workers;

namespace AlraLix.Worker.Services;

public sealed record WorkerUtilizationProbeSample(
    double? CpuUtilizationPercent,
    IReadOnlyList<WorkerGpuUtilizationSampleDto> Gpus);
