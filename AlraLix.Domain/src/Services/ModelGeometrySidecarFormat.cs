/*
 * Writes and parses one fixed little-endian binary layout: a 128-byte header, then fixed-size node
 * records, then triangle records. WriteHeader stamps the magic, the three record sizes, the
 * counts, an origin, the min/max bounds and two section offsets derived from the node count.
 * TryReadHeader accepts a buffer only when those same values agree with what WriteHeader would
 * produce. The node and triangle methods each handle a single record starting at the span's first
 * byte, so a caller has to slice to record i, e.g. HeaderSize + i * NodeSize for nodes.
 * Floating-point values are stored as their raw bit patterns.
 */
using System.Buffers.Binary;

namespace AlraLix.Domain.Services;

public static class ModelGeometrySidecarFormat
{
    public const string Version = "pxsi-bvh-v1";
    public const int HeaderSize = 128;
    public const int NodeSize = 40;
    public const int TriangleSize = 36;
    private static ReadOnlySpan<byte> Magic => "PXSI0001"u8;

    public static void WriteHeader(Span<byte> destination, ModelGeometrySidecarHeader header)
    {
        if (destination.Length < HeaderSize)
            throw new ArgumentException($"Header destination must be at least {HeaderSize} bytes.", nameof(destination));
        // Clearing first keeps bytes 28–31 and 120–127 zero, since no field is written there.
        destination[..HeaderSize].Clear();
        Magic.CopyTo(destination);
        BinaryPrimitives.WriteInt32LittleEndian(destination[8..], HeaderSize);
        BinaryPrimitives.WriteInt32LittleEndian(destination[12..], NodeSize);
        BinaryPrimitives.WriteInt32LittleEndian(destination[16..], TriangleSize);
        BinaryPrimitives.WriteInt32LittleEndian(destination[20..], header.NodeCount);
        BinaryPrimitives.WriteInt32LittleEndian(destination[24..], header.TriangleCount);
        WriteDouble(destination[32..], header.OriginX);
        WriteDouble(destination[40..], header.OriginY);
        WriteDouble(destination[48..], header.OriginZ);
        WriteDouble(destination[56..], header.MinX);
        WriteDouble(destination[64..], header.MinY);
        WriteDouble(destination[72..], header.MinZ);
        WriteDouble(destination[80..], header.MaxX);
        WriteDouble(destination[88..], header.MaxY);
        WriteDouble(destination[96..], header.MaxZ);
        BinaryPrimitives.WriteInt64LittleEndian(destination[104..], HeaderSize);
        // The triangle section begins right after the last node; multiplying as long avoids int
        // overflow for large node counts. Example: 3 nodes gives 128 + 3 * 40 = 248.
        BinaryPrimitives.WriteInt64LittleEndian(destination[112..], HeaderSize + header.NodeCount * (long)NodeSize);
    }

    public static bool TryReadHeader(ReadOnlySpan<byte> source, out ModelGeometrySidecarHeader header)
    {
        header = default;
        // Rejects input shorter than the header or not starting with the magic bytes.
        if (source.Length < HeaderSize || !source[..Magic.Length].SequenceEqual(Magic)) return false;
        // The stored record sizes must equal this code's constants, so data laid out with other
        // sizes is refused rather than read at wrong offsets.
        if (BinaryPrimitives.ReadInt32LittleEndian(source[8..]) != HeaderSize
            || BinaryPrimitives.ReadInt32LittleEndian(source[12..]) != NodeSize
            || BinaryPrimitives.ReadInt32LittleEndian(source[16..]) != TriangleSize) return false;
        int nodes = BinaryPrimitives.ReadInt32LittleEndian(source[20..]);
        int triangles = BinaryPrimitives.ReadInt32LittleEndian(source[24..]);
        long nodeOffset = BinaryPrimitives.ReadInt64LittleEndian(source[104..]);
        long triangleOffset = BinaryPrimitives.ReadInt64LittleEndian(source[112..]);
        // Zero or negative counts are refused, and both offsets must equal what WriteHeader
        // computes; e.g. 2 nodes require a triangle offset of 128 + 2 * 40 = 208.
        if (nodes <= 0 || triangles <= 0 || nodeOffset != HeaderSize
            || triangleOffset != HeaderSize + nodes * (long)NodeSize) return false;
        header = new ModelGeometrySidecarHeader(
            nodes, triangles,
            ReadDouble(source[32..]), ReadDouble(source[40..]), ReadDouble(source[48..]),
            ReadDouble(source[56..]), ReadDouble(source[64..]), ReadDouble(source[72..]),
            ReadDouble(source[80..]), ReadDouble(source[88..]), ReadDouble(source[96..]),
            nodeOffset, triangleOffset);
        // When AllFinite is false the method returns false, yet the out header already holds the
        // parsed values.
        return header.AllFinite;
    }

    /// <summary>
    /// Layout: min X/Y/Z and max X/Y/Z as floats at bytes 0–23, then left child, right child, first
    /// triangle and triangle count as int32 at 24–39. The indices are written as given, without
    /// checks against the header counts.
    /// </summary>
    public static void WriteNode(Span<byte> destination, ModelGeometrySidecarNode node)
    {
        if (destination.Length < NodeSize) throw new ArgumentException("Node destination is too small.", nameof(destination));
        WriteSingle(destination, 0, node.MinX); WriteSingle(destination, 4, node.MinY);
        WriteSingle(destination, 8, node.MinZ); WriteSingle(destination, 12, node.MaxX);
        WriteSingle(destination, 16, node.MaxY); WriteSingle(destination, 20, node.MaxZ);
        BinaryPrimitives.WriteInt32LittleEndian(destination[24..], node.LeftChild);
        BinaryPrimitives.WriteInt32LittleEndian(destination[28..], node.RightChild);
        BinaryPrimitives.WriteInt32LittleEndian(destination[32..], node.FirstTriangle);
        BinaryPrimitives.WriteInt32LittleEndian(destination[36..], node.TriangleCount);
    }

    public static ModelGeometrySidecarNode ReadNode(ReadOnlySpan<byte> source)
    {
        // A short span throws instead of returning false, unlike TryReadHeader.
        if (source.Length < NodeSize) throw new InvalidDataException("Geometry sidecar node is truncated.");
        return new(ReadSingle(source, 0), ReadSingle(source, 4),
            ReadSingle(source, 8), ReadSingle(source, 12), ReadSingle(source, 16), ReadSingle(source, 20),
            BinaryPrimitives.ReadInt32LittleEndian(source[24..]), BinaryPrimitives.ReadInt32LittleEndian(source[28..]),
            BinaryPrimitives.ReadInt32LittleEndian(source[32..]), BinaryPrimitives.ReadInt32LittleEndian(source[36..]));
    }

    /// <summary>
    /// Vertices A, B and C are stored in turn, each as X, Y, Z floats, filling exactly 36 bytes.
    /// </summary>
    public static void WriteTriangle(Span<byte> destination, ModelGeometrySidecarTriangle triangle)
    {
        if (destination.Length < TriangleSize) throw new ArgumentException("Triangle destination is too small.", nameof(destination));
        WriteSingle(destination, 0, triangle.AX); WriteSingle(destination, 4, triangle.AY); WriteSingle(destination, 8, triangle.AZ);
        WriteSingle(destination, 12, triangle.BX); WriteSingle(destination, 16, triangle.BY); WriteSingle(destination, 20, triangle.BZ);
        WriteSingle(destination, 24, triangle.CX); WriteSingle(destination, 28, triangle.CY); WriteSingle(destination, 32, triangle.CZ);
    }

    public static ModelGeometrySidecarTriangle ReadTriangle(ReadOnlySpan<byte> source)
    {
        if (source.Length < TriangleSize) throw new InvalidDataException("Geometry sidecar triangle is truncated.");
        return new(ReadSingle(source, 0), ReadSingle(source, 4), ReadSingle(source, 8),
            ReadSingle(source, 12), ReadSingle(source, 16), ReadSingle(source, 20),
            ReadSingle(source, 24), ReadSingle(source, 28), ReadSingle(source, 32));
    }

    /// <summary>
    /// Going through the raw 64-bit pattern keeps the value bit-for-bit, including negative zero
    /// and NaN.
    /// </summary>
    private static void WriteDouble(Span<byte> destination, double value)
        => BinaryPrimitives.WriteInt64LittleEndian(destination, BitConverter.DoubleToInt64Bits(value));

    private static double ReadDouble(ReadOnlySpan<byte> source)
        => BitConverter.Int64BitsToDouble(BinaryPrimitives.ReadInt64LittleEndian(source));

    /// <summary>
    /// The offset is relative to the given span, so a record's fields are addressed from its own
    /// first byte.
    /// </summary>
    private static void WriteSingle(Span<byte> destination, int offset, float value)
        => BinaryPrimitives.WriteInt32LittleEndian(destination[offset..], BitConverter.SingleToInt32Bits(value));

    private static float ReadSingle(ReadOnlySpan<byte> source, int offset)
        => BitConverter.Int32BitsToSingle(BinaryPrimitives.ReadInt32LittleEndian(source[offset..]));
}
