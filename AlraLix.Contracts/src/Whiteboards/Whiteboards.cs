/*
 * Live column and note shapes, plus the requests that create, rename, reorder, edit and move them.
 */
namespace AlraLix.Contracts.Whiteboards;

public class WhiteboardColumnDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int Position { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public List<WhiteboardNoteDto> Notes { get; set; } = [];
}

public class WhiteboardNoteDto
{
    public Guid Id { get; set; }
    public Guid ColumnId { get; set; }
    public string Text { get; set; } = string.Empty;
    public string Color { get; set; } = string.Empty;
    /// <summary>
    /// A decimal, so a value such as 1.5, between notes at 1 and 2, can be stored; column positions
    /// are ints and cannot hold it.
    /// </summary>
    public decimal Position { get; set; }
    public Guid CreatedByUserId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
}

public class CreateWhiteboardColumnRequest
{
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Optional; the request type does not fill in a value when it is null.
    /// </summary>
    public int? Position { get; set; }
}

public class UpdateWhiteboardColumnRequest
{
    public string Name { get; set; } = string.Empty;
}

public class ReorderWhiteboardColumnsRequest
{
    /// <summary>
    /// A List keeps the order of the ids it is given, and the type does not reject duplicates.
    /// </summary>
    public List<Guid> ColumnIds { get; set; } = [];
}

public class CreateWhiteboardNoteRequest
{
    public Guid ColumnId { get; set; }
    public string Text { get; set; } = string.Empty;
    public string? Color { get; set; }
    public decimal? Position { get; set; }
}

public class UpdateWhiteboardNoteRequest
{
    /// <summary>
    /// Both fields are nullable, so a request can carry text, color, both or neither.
    /// </summary>
    public string? Text { get; set; }
    public string? Color { get; set; }
}

public class MoveWhiteboardNoteRequest
{
    public Guid ColumnId { get; set; }
    public decimal? Position { get; set; }
}
