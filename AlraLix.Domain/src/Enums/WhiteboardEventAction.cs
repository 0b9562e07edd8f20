/*
 * Whiteboard event actions; BoardCreated is zero, column actions take 1 to 4 and note actions 5 to
 * 8.
 */
namespace AlraLix.Domain.Enums;

public enum WhiteboardEventAction
{
    BoardCreated = 0,
    ColumnCreated = 1,
    ColumnRenamed = 2,
    ColumnReordered = 3,
    ColumnDeleted = 4,
    NoteCreated = 5,
    NoteUpdated = 6,
    NoteMoved = 7,
    NoteDeleted = 8,
}
