/*
 * Describes where a stored thumbnail object lives, plus its type and size.
 */
using System.Text.Json;

namespace AlraLix.Domain.Services;

public sealed record ArtifactThumbnail(
    string Bucket,
    string ObjectKey,
    string ContentType,
    long SizeBytes);
