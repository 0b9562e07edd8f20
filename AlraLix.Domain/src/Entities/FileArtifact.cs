/*
 * Describes one stored file version: its owner, storage location (Bucket/ObjectKey), content
 * facts, a chain through PreviousVersionId, and optional spatial, bundle and job links.
 * CustomMetadata is a JsonElement, so static helpers clone it, convert it to and from a string,
 * and give it value-based equality and hashing via its serialized text. Several navigations are
 * JsonIgnore'd, so serializing an artifact omits image metadata, comments, share-link items and
 * annotation links.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class FileArtifact
{
    public const int DocumentTypeMaxLength = 120;
    public const int FolderPathMaxLength = 400;
    public const int CustomMetadataMaxBytes = 16_384;

    public Guid Id { get; set; }
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public ArtifactKind Kind { get; set; }
    public ArtifactStatus Status { get; set; }
    public string Bucket { get; set; } = string.Empty;
    public string ObjectKey { get; set; } = string.Empty;
    public string OriginalFileName { get; set; } = default!;
    public string? DocumentType { get; set; }
    public string? FolderPath { get; set; }
    public JsonElement? CustomMetadata { get; set; }
    public string ContentType { get; set; } = string.Empty;
    public long SizeBytes { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;
    /// <summary>
    /// New artifacts start at version 1.
    /// </summary>
    public int Version { get; set; } = 1;
    public Guid? PreviousVersionId { get; set; }
    public FileArtifact? PreviousVersion { get; set; }
    public DateTime CreatedAt { get; set; }
    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }

    public Guid? SpatialClusterId { get; set; }
    public SpatialCluster? SpatialCluster { get; set; }
    public Guid? SpatialLocationId { get; set; }
    public SpatialLocation? SpatialLocation { get; set; }
    public Guid? BundleId { get; set; }
    public ArtifactBundle? Bundle { get; set; }
    public Guid? JobId { get; set; }
    public Job? Job { get; set; }
    [JsonIgnore]
    public FileArtifactImageMetadata? ImageMetadata { get; set; }

    /// <summary>Clones metadata into an element independent of its source document.</summary>
    public static JsonElement? CloneCustomMetadata(JsonElement? metadata)
    {
        if (!metadata.HasValue)
        {
            return null;
        }

        // A JsonElement stays tied to its JsonDocument, and this document is disposed by using.
        // Re-parsing the raw text and calling Clone yields an element that outlives it.
        using var document = JsonDocument.Parse(metadata.Value.GetRawText());
        return document.RootElement.Clone();
    }

    public static string? SerializeCustomMetadata(JsonElement? metadata)
    {
        // A missing value stays null rather than becoming the text "null".
        return metadata.HasValue
            ? JsonSerializer.Serialize(metadata.Value)
            : null;
    }

    public static JsonElement? DeserializeCustomMetadata(string? json)
    {
        // Null, empty and whitespace input all give null. Malformed JSON makes JsonDocument.Parse
        // throw.
        if (string.IsNullOrWhiteSpace(json))
        {
            return null;
        }

        using var document = JsonDocument.Parse(json);
        return document.RootElement.Clone();
    }

    /// <summary>Compares the serialized form without using reference equality on JsonElement.</summary>
    public static bool CustomMetadataEquals(JsonElement? left, JsonElement? right)
        => string.Equals(
            SerializeCustomMetadata(left),
            SerializeCustomMetadata(right),
            StringComparison.Ordinal);

    /// <summary>
    /// Hashing uses the same serialized text as CustomMetadataEquals, so equal values hash equally,
    /// and null hashes to 0. Property order is part of the text, so {"a":1,"b":2} and {"b":2,"a":1}
    /// compare unequal.
    /// </summary>
    public static int GetCustomMetadataHashCode(JsonElement? metadata)
        => SerializeCustomMetadata(metadata)?.GetHashCode(StringComparison.Ordinal) ?? 0;

    public ICollection<SearchDocumentChunk> SearchChunks { get; set; } = new List<SearchDocumentChunk>();
    [JsonIgnore]
    public ICollection<DocumentComment> Comments { get; set; } = new List<DocumentComment>();
    [JsonIgnore]
    public ICollection<SpatialBundleShareLinkScopeItem> ShareLinkScopeItems { get; set; } =
        new List<SpatialBundleShareLinkScopeItem>();
    [JsonIgnore]
    public ICollection<SpatialAnnotationDocumentLink> SpatialAnnotationLinks { get; set; } =
        new List<SpatialAnnotationDocumentLink>();
}
