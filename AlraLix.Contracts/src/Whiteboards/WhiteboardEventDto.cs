/*
 * Event record for one whiteboard change, with an integer sequence, the acting user and time, and
 * optional before-and-after snapshots of the affected note or column. The snapshot types also
 * carry the deleting user and deletion time, which the live note and column types lack.
 */
namespace AlraLix.Contracts.Whiteboards;

public class WhiteboardEventDto
{
    public Guid Id { get; set; }
    public Guid BoardId { get; set; }
    public int Sequence { get; set; }
    public WhiteboardEventActionDto Action { get; set; }
    public Guid? NoteId { get; set; }
    public Guid? ColumnId { get; set; }
    public Guid ActorUserId { get; set; }
    public DateTime OccurredAtUtc { get; set; }
    public string Summary { get; set; } = string.Empty;
    /// <summary>
    /// The Previous and New snapshots are separate nullable fields, so an event can hold either
    /// one, both, or neither, for notes and for columns alike.
    /// </summary>
    public WhiteboardNoteSnapshotDto? PreviousNote { get; set; }
    public WhiteboardNoteSnapshotDto? NewNote { get; set; }
    public WhiteboardColumnSnapshotDto? PreviousColumn { get; set; }
    public WhiteboardColumnSnapshotDto? NewColumn { get; set; }
}

public class WhiteboardNoteSnapshotDto
{
    public Guid Id { get; set; }
    /// <summary>
    /// Nullable here, whereas the live WhiteboardNoteDto always has a ColumnId.
    /// </summary>
    public Guid? ColumnId { get; set; }
    public string Text { get; set; } = string.Empty;
    public string Color { get; set; } = string.Empty;
    public decimal Position { get; set; }
    public Guid CreatedByUserId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public Guid? DeletedByUserId { get; set; }
    public DateTime? DeletedAtUtc { get; set; }
}

public class WhiteboardColumnSnapshotDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public int Position { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public Guid? DeletedByUserId { get; set; }
    public DateTime? DeletedAtUtc { get; set; }
}
