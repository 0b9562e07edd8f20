using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

/// <summary>Native checkpoint retry intent; policy and authorization stay in Application.</summary>
public sealed record JobRetryCheckpointSelection(
    PipelineCheckpointRetryIntent Intent,
    Guid CheckpointId,
    Guid? RequiredWorkerId,
    string? RequiredStorageMountKey,
    Guid? RequestedByUserId);
