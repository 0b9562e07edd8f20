/*
 * Holds a chunk's index, optional page number and text, which defaults to empty.
 */
namespace AlraLix.Domain.Models;

public sealed class DocumentSearchChunkInput
{
    public int ChunkIndex { get; init; }
    public int? PageNumber { get; init; }
    public string Text { get; init; } = string.Empty;
}
