/*
 * Computes stable identities for spatial-index inputs: a JPEG plausibility check, a digest over a
 * set of file artifacts, a digest over an index run and its geometry chunks, and a per-artifact
 * source identity. Both digests sort their inputs first, so the same set gives the same hex
 * SHA-256 in any order. The geometry digest writes a versioned binary stream through the private
 * helpers, which length-prefix strings and flag nullable values. Any change to field order or
 * encoding changes every stored digest.
 */
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Text.Json;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Services;

/// <summary>
/// Source fingerprinting and reader eligibility for spatial-index runs.
/// </summary>
public static class SpatialIndexArtifactIdentity
{
    /// <summary>
    /// Case-insensitive, so ".JPG" also matches; used only when the content type is not a JPEG.
    /// </summary>
    private static readonly HashSet<string> ImageExtensions = new(StringComparer.OrdinalIgnoreCase)
    {
        ".jpg",
        ".jpeg"
    };

    public static bool IsPlausibleJpeg(FileArtifact artifact)
    {
        // Falls back to ObjectKey when the original file name is null.
        string name = artifact.OriginalFileName ?? artifact.ObjectKey;
        // An empty artifact never qualifies; otherwise the content type or the extension is
        // enough, e.g. "scan.JPEG" with type application/octet-stream passes.
        return artifact.SizeBytes > 0
            && (string.Equals(artifact.ContentType, "image/jpeg", StringComparison.OrdinalIgnoreCase)
                || ImageExtensions.Contains(Path.GetExtension(name)));
    }

    public static string ComputeDigest(IEnumerable<FileArtifact> artifacts)
    {
        var builder = new StringBuilder();
        // Sorting by Id makes the digest independent of input order; an empty set hashes the empty
        // string.
        foreach (FileArtifact artifact in artifacts.OrderBy(item => item.Id))
        {
            builder.Append(artifact.Id.ToString("N")).Append('|')
                .Append(artifact.ChecksumSha256).Append('|')
                .Append(artifact.SizeBytes).Append('|')
                .Append(artifact.ObjectKey).Append('\n');
        }
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(builder.ToString()))).ToLowerInvariant();
    }

    public static string ComputeGeometryIndexDigest(
        ModelSpatialIndexRun run,
        IEnumerable<ModelGeometryChunk> chunks)
    {
        ArgumentNullException.ThrowIfNull(run);
        ArgumentNullException.ThrowIfNull(chunks);

        using var stream = new MemoryStream();
        // The writer's block ends before hashing, so all written bytes are in the stream;
        // leaveOpen keeps the stream for the ToArray call.
        using (var writer = new BinaryWriter(stream, Encoding.UTF8, leaveOpen: true))
        {
            // Magic tag and format version 2 lead the stream, so a layout change can be marked by
            // bumping the version.
            writer.Write(Encoding.ASCII.GetBytes("PXGI"));
            writer.Write((ushort)2);
            WriteString(writer, run.IndexVersion);
            WriteString(writer, run.GeometryVersion);
            WriteString(writer, run.ModelArtifactSetDigest);
            WriteString(writer, run.CoordinateFrame);
            WriteNullableDouble(writer, run.OriginEcefX);
            WriteNullableDouble(writer, run.OriginEcefY);
            WriteNullableDouble(writer, run.OriginEcefZ);
            WriteString(writer, NormalizeJson(run.TransformJson));

            // Ordinal chunk identity, then artifact id, fixes the order regardless of how chunks
            // were loaded.
            ModelGeometryChunk[] ordered = chunks
                .OrderBy(item => item.ChunkIdentity, StringComparer.Ordinal)
                .ThenBy(item => item.ModelArtifactId)
                .ToArray();
            // The chunk count is written first, so the stream cannot be read as a different number
            // of chunks.
            writer.Write(ordered.Length);
            foreach (ModelGeometryChunk chunk in ordered)
            {
                writer.Write(chunk.ModelArtifactId.ToByteArray());
                WriteString(writer, chunk.ChunkIdentity);
                WriteNullableGuid(writer, chunk.TilesetArtifactId);
                // Null optional strings are written as empty, so null and "" give the same digest.
                WriteString(writer, chunk.TileHierarchyPath ?? string.Empty);
                WriteString(writer, chunk.TilePath ?? string.Empty);
                WriteString(writer, chunk.TileRefinement ?? string.Empty);
                WriteNullableInt32(writer, chunk.Level);
                WriteNullableInt32(writer, chunk.NodeIndex);
                WriteNullableInt32(writer, chunk.MeshIndex);
                WriteNullableInt32(writer, chunk.PrimitiveIndex);
                WriteNullableDouble(writer, chunk.GeometricError);
                WriteString(writer, chunk.Encoding);
                WriteNullableInt64(writer, chunk.SourceRangeStart);
                WriteNullableInt64(writer, chunk.SourceRangeLength);
                writer.Write(chunk.MinX);
                writer.Write(chunk.MinY);
                writer.Write(chunk.MinZ);
                writer.Write(chunk.MaxX);
                writer.Write(chunk.MaxY);
                writer.Write(chunk.MaxZ);
                WriteString(writer, NormalizeJson(chunk.TransformJson));
                WriteString(writer, chunk.SidecarBucket ?? string.Empty);
                WriteString(writer, chunk.SidecarObjectKey ?? string.Empty);
                // Lowercasing makes the checksum's letter case irrelevant.
                WriteString(writer, chunk.SidecarChecksumSha256?.ToLowerInvariant() ?? string.Empty);
                WriteString(writer, chunk.SidecarFormatVersion ?? string.Empty);
                WriteNullableInt64(writer, chunk.SidecarSizeBytes);
                writer.Write(chunk.TriangleCount);
                writer.Write(chunk.BvhNodeCount);
            }
        }

        return Convert.ToHexString(SHA256.HashData(stream.ToArray())).ToLowerInvariant();
    }

    public static string SourceIdentity(FileArtifact artifact)
    {
        // Without a checksum the identity falls back to id, size and object key, so it changes if
        // any of them changes.
        if (string.IsNullOrWhiteSpace(artifact.ChecksumSha256))
        {
            return $"legacy:{artifact.Id:N}:{artifact.SizeBytes}:{artifact.ObjectKey}";
        }

        return "sha256:" + artifact.ChecksumSha256.ToLowerInvariant();
    }

    /// <summary>
    /// A four-byte UTF-8 length precedes the bytes, so "ab","c" and "a","bc" hash differently.
    /// </summary>
    private static void WriteString(BinaryWriter writer, string value)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(value);
        writer.Write(bytes.Length);
        writer.Write(bytes);
    }

    private static void WriteNullableInt32(BinaryWriter writer, int? value)
    {
        // A presence flag precedes the value, so null and 0 hash differently.
        writer.Write(value.HasValue);
        if (value.HasValue) writer.Write(value.Value);
    }

    private static void WriteNullableGuid(BinaryWriter writer, Guid? value)
    {
        writer.Write(value.HasValue);
        if (value.HasValue) writer.Write(value.Value.ToByteArray());
    }

    private static void WriteNullableInt64(BinaryWriter writer, long? value)
    {
        writer.Write(value.HasValue);
        if (value.HasValue) writer.Write(value.Value);
    }

    private static void WriteNullableDouble(BinaryWriter writer, double? value)
    {
        writer.Write(value.HasValue);
        // -0.0 equals 0.0, so negative zero is written as positive zero and both hash alike.
        if (value.HasValue) writer.Write(value.Value == 0.0 ? 0.0 : value.Value);
    }

    private static string NormalizeJson(string json)
    {
        // Blank JSON becomes empty; other text is parsed and reserialized compactly, so whitespace
        // differences do not change the digest, and invalid JSON throws.
        if (string.IsNullOrWhiteSpace(json)) return string.Empty;
        using var document = JsonDocument.Parse(json);
        return JsonSerializer.Serialize(document.RootElement);
    }
}
