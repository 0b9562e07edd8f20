/*
 * One catalog row for a versioned pipeline script: artifact kind, display text, image repository
 * and tag, active flag and timestamps.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

public sealed record PipelineScriptCatalogEntry(
    string Pipeline,
    int Version,
    PipelineArtifactKind ArtifactKind,
    string DisplayName,
    string Description,
    string ImageRepository,
    string ImageTag,
    bool IsActive,
    DateTime CreatedAt,
    DateTime? UpdatedAt,
    DateTime? ActivatedAt);
