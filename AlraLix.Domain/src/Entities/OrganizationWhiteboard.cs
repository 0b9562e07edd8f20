/*
 * Models an organization's shared whiteboard: a board owns columns, notes and an event log, each
 * keyed back to it by BoardId. Notes may sit in a column or in none, because ColumnId is nullable.
 * Notes and columns carry deletion timestamp and user fields, so a deleted item can stay as a row.
 * Each event stores a Sequence, the actor, a board snapshot and before/after JSON for the note or
 * column it touched. The length limits are constants that nothing in these classes applies.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class OrganizationWhiteboard
{
    public const string DefaultName = "Organization whiteboard";

    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public Organization? Organization { get; set; }

    public string Name { get; set; } = DefaultName;
    /// <summary>
    /// Starts at 0 for a new board; nothing here increments it.
    /// </summary>
    public int CurrentVersion { get; set; } = 0;
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }

    public ICollection<OrganizationWhiteboardColumn> Columns { get; set; } = new List<OrganizationWhiteboardColumn>();
    public ICollection<OrganizationWhiteboardNote> Notes { get; set; } = new List<OrganizationWhiteboardNote>();
    public ICollection<OrganizationWhiteboardEvent> Events { get; set; } = new List<OrganizationWhiteboardEvent>();
}

public class OrganizationWhiteboardColumn
{
    public const int NameMaxLength = 120;

    public Guid Id { get; set; }
    public Guid BoardId { get; set; }
    public OrganizationWhiteboard? Board { get; set; }

    public string Name { get; set; } = string.Empty;
    public int Position { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public DateTime? DeletedAtUtc { get; set; }
    public Guid? DeletedByUserId { get; set; }

    public ICollection<OrganizationWhiteboardNote> Notes { get; set; } = new List<OrganizationWhiteboardNote>();
}

public class OrganizationWhiteboardNote
{
    public const int TextMaxLength = 4000;
    public const int ColorMaxLength = 16;
    public const string DefaultColor = "#FEF3C7";

    public Guid Id { get; set; }
    public Guid BoardId { get; set; }
    public OrganizationWhiteboard? Board { get; set; }

    public Guid? ColumnId { get; set; }
    public OrganizationWhiteboardColumn? Column { get; set; }

    public string Text { get; set; } = string.Empty;
    public string Color { get; set; } = DefaultColor;
    /// <summary>
    /// Note Position is decimal while column Position is int, so a note can be placed between
    /// neighbours with a fractional value, for example 1.5 between 1 and 2.
    /// </summary>
    public decimal Position { get; set; }
    public Guid CreatedByUserId { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public Guid? UpdatedByUserId { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public Guid? DeletedByUserId { get; set; }
    public DateTime? DeletedAtUtc { get; set; }
}

public class OrganizationWhiteboardEvent
{
    public Guid Id { get; set; }
    public Guid BoardId { get; set; }
    public OrganizationWhiteboard? Board { get; set; }
    public int Sequence { get; set; }
    public WhiteboardEventAction Action { get; set; }
    public Guid? NoteId { get; set; }
    public OrganizationWhiteboardNote? Note { get; set; }
    public Guid? ColumnId { get; set; }
    public OrganizationWhiteboardColumn? Column { get; set; }
    public Guid ActorUserId { get; set; }
    public User? Actor { get; set; }
    public DateTime OccurredAtUtc { get; set; }
    public string Summary { get; set; } = string.Empty;
    /// <summary>
    /// The board snapshot is always a non-null string. The note and column before/after states are
    /// nullable, because an event may concern only one kind of item or have no prior state.
    /// </summary>
    public string BoardSnapshotJson { get; set; } = string.Empty;
    public string? PreviousNoteStateJson { get; set; }
    public string? NewNoteStateJson { get; set; }
    public string? PreviousColumnStateJson { get; set; }
    public string? NewColumnStateJson { get; set; }
}
