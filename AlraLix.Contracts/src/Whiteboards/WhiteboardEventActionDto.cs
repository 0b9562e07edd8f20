/*
 * Actions recorded for whiteboard events, numbered explicitly from board creation through note
 * deletion.
 */
namespace AlraLix.Contracts.Whiteboards;

public enum WhiteboardEventActionDto
{
    BoardCreated = 0,
    ColumnCreated = 1,
    ColumnRenamed = 2,
    ColumnReordered = 3,
    ColumnDeleted = 4,
    NoteCreated = 5,
    NoteUpdated = 6,
    NoteMoved = 7,
    NoteDeleted = 8
}
