/*
 * Enums for collaborative document editing: the file format, the detected newline style, the kind
 * of revision recorded and an editor's current activity, each numbered explicitly from zero.
 */
namespace AlraLix.Contracts.Collaboration;

public enum DocumentCollaborationFormatDto
{
    PlainText = 0,
    GaebX86 = 1,
    Docx = 2,
    Xlsx = 3,
    Pptx = 4,
}

public enum DocumentCollaborationNewlineStyleDto
{
    Unknown = 0,
    Lf = 1,
    CrLf = 2,
    Cr = 3,
    Mixed = 4,
}

public enum DocumentCollaborationRevisionKindDto
{
    InitialImport = 0,
    Checkpoint = 1,
    Restore = 2,
    Publish = 3,
    OperationBatch = 4,
}

public enum DocumentEditorActivityDto
{
    Viewing = 0,
    Editing = 1,
    Idle = 2,
}
