/*
 * Data shapes for collaborative, revisioned editing of a stored document. They cover a bootstrap
 * readout with editor presence and hub path, the current text state, revision and publish records,
 * presence updates, text-operation submissions and their outcomes, checkpoints, restores and
 * publishing. Edits are sent as a list of operations against an optional base revision number. The
 * reply reports whether they were applied, rebased, or need a resync with the current state
 * attached. Validation attributes appear only on the edit operation and the checkpoint request.
 */
using System.ComponentModel.DataAnnotations;
using AlraLix.Contracts.Users;

namespace AlraLix.Contracts.Collaboration;

public class DocumentEditorPresenceDto
{
    public Guid UserId { get; set; }
    public string Username { get; set; } = string.Empty;
    public string? DisplayName { get; set; }
    public UserProfilePictureDto? ProfilePicture { get; set; }
    public DocumentEditorActivityDto Activity { get; set; }
    public string? SelectionSummary { get; set; }
    /// <summary>
    /// Both offsets are nullable, and no attribute ties SelectionStart to SelectionEnd, so either
    /// may be absent or out of order as far as this shape goes.
    /// </summary>
    public int? SelectionStart { get; set; }
    public int? SelectionEnd { get; set; }
    public DateTime LastSeenUtc { get; set; }
    /// <summary>
    /// One presence entry per user carries a connection count, rather than one entry per
    /// connection.
    /// </summary>
    public int ConnectionCount { get; set; }
}

public class DocumentCollaborationBootstrapResponse
{
    public Guid CollaborativeDocumentId { get; set; }
    public Guid DocumentId { get; set; }
    public Guid RootDocumentId { get; set; }
    public string DocumentName { get; set; } = string.Empty;
    public DocumentCollaborationFormatDto Format { get; set; }
    public bool SupportsTextEditing { get; set; }
    public bool CanEdit { get; set; }
    public int CurrentRevisionNumber { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public Guid? PublishedDocumentId { get; set; }
    /// <summary>
    /// Defaults to 1 rather than 0, so a response built without setting it reports version 1.
    /// </summary>
    public int DocumentVersion { get; set; } = 1;
    public int? LastPublishedRevisionNumber { get; set; }
    public DateTime? LastPublishedAtUtc { get; set; }
    /// <summary>
    /// A lifetime in seconds that clients can compare against each editor's LastSeenUtc.
    /// </summary>
    public int PresenceTtlSeconds { get; set; }
    /// <summary>
    /// Defaults to a fixed relative route, which a server can overwrite per response.
    /// </summary>
    public string HubPath { get; set; } = "/hubs/document-collaboration";
    public IReadOnlyList<DocumentEditorPresenceDto> Editors { get; set; } = [];
}

public class DocumentCollaborationTextStateResponse
{
    public Guid CollaborativeDocumentId { get; set; }
    public Guid RevisionId { get; set; }
    public Guid SnapshotId { get; set; }
    public int RevisionNumber { get; set; }
    public string Content { get; set; } = string.Empty;
    /// <summary>
    /// EncodingName defaults to "utf-8" and HasBom to false, and together with NewlineStyle they
    /// describe how the plain Content text is stored.
    /// </summary>
    public string EncodingName { get; set; } = "utf-8";
    public bool HasBom { get; set; }
    public DocumentCollaborationNewlineStyleDto NewlineStyle { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
}

public class DocumentCollaborationRevisionDto
{
    public Guid RevisionId { get; set; }
    public Guid SnapshotId { get; set; }
    public int RevisionNumber { get; set; }
    /// <summary>
    /// Nullable, so a revision need not name a base revision.
    /// </summary>
    public int? BaseRevisionNumber { get; set; }
    /// <summary>
    /// A revision built without setting Kind reports Checkpoint.
    /// </summary>
    public DocumentCollaborationRevisionKindDto Kind { get; set; } = DocumentCollaborationRevisionKindDto.Checkpoint;
    public string? Summary { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;
    public long SizeBytes { get; set; }
    public DateTime CreatedAtUtc { get; set; }
    public Guid CreatedByUserId { get; set; }
}

public class DocumentCollaborationPublishRecordDto
{
    public Guid PublishRecordId { get; set; }
    public Guid PublishedDocumentId { get; set; }
    /// <summary>
    /// Nullable, so a record can exist with no earlier published document.
    /// </summary>
    public Guid? PreviousPublishedDocumentId { get; set; }
    public int PublishedDocumentVersion { get; set; }
    public int PublishedRevisionNumber { get; set; }
    public string? Summary { get; set; }
    public string ChecksumSha256 { get; set; } = string.Empty;
    public bool CreatedNewVersion { get; set; }
    public long SizeBytes { get; set; }
    public DateTime PublishedAtUtc { get; set; }
    public Guid PublishedByUserId { get; set; }
    public string PublishedByUsername { get; set; } = string.Empty;
    public string? PublishedByDisplayName { get; set; }
    public UserProfilePictureDto? PublishedByProfilePicture { get; set; }
}

public class UpdateDocumentPresenceRequest
{
    public DocumentEditorActivityDto Activity { get; set; }
    public string? SelectionSummary { get; set; }
    public int? SelectionStart { get; set; }
    public int? SelectionEnd { get; set; }
}

public class DocumentTextEditOperationDto
{
    /// <summary>
    /// Range(0, int.MaxValue) rejects only negatives, so -1 fails and 0 passes, and nothing here
    /// compares the index or count with the text length.
    /// </summary>
    [Range(0, int.MaxValue)]
    public int StartIndex { get; set; }

    [Range(0, int.MaxValue)]
    public int DeleteCount { get; set; }

    /// <summary>
    /// Required rejects null but allows an empty string, so a pure deletion passes validation.
    /// </summary>
    [Required(AllowEmptyStrings = true)]
    public string InsertText { get; set; } = string.Empty;
}

public class SubmitDocumentTextOperationsRequest
{
    /// <summary>
    /// A null base is allowed, and Operations has no attribute, so an empty list passes this type.
    /// </summary>
    public int? BaseRevisionNumber { get; set; }
    public string? Summary { get; set; }
    public IReadOnlyList<DocumentTextEditOperationDto> Operations { get; set; } = [];
}

public class DocumentTextOperationsAppliedDto
{
    public Guid CollaborativeDocumentId { get; set; }
    public int RevisionNumber { get; set; }
    public int? BaseRevisionNumber { get; set; }
    /// <summary>
    /// BaseRevisionNumber echoes the nullable value the client sent, while this non-null field,
    /// together with WasRebased, gives the revision the edits were applied on.
    /// </summary>
    public int AppliedBaseRevisionNumber { get; set; }
    public bool WasRebased { get; set; }
    public DateTime UpdatedAtUtc { get; set; }
    public string? Summary { get; set; }
    public IReadOnlyList<DocumentTextEditOperationDto> Operations { get; set; } = [];
}

public class SubmitDocumentTextOperationsResponse
{
    /// <summary>
    /// Beyond the three flags, every field is nullable, so a rejected submission can carry just
    /// Applied false, an Error and, with RequiresResync, a CurrentState.
    /// </summary>
    public bool Applied { get; set; }
    public bool WasRebased { get; set; }
    public bool RequiresResync { get; set; }
    public int? AppliedBaseRevisionNumber { get; set; }
    public int? RevisionNumber { get; set; }
    public DateTime? UpdatedAtUtc { get; set; }
    public string? Error { get; set; }
    public DocumentCollaborationTextStateResponse? CurrentState { get; set; }
}

public class SaveDocumentCollaborationCheckpointRequest
{
    /// <summary>
    /// Unlike InsertText, this uses Required with empty strings disallowed, so an empty or
    /// whitespace Content fails validation.
    /// </summary>
    [Required]
    public string Content { get; set; } = string.Empty;

    public int? BaseRevisionNumber { get; set; }
    public string? Summary { get; set; }
}

public class RestoreDocumentCollaborationRevisionRequest
{
    public string? Summary { get; set; }
}

public class PublishDocumentCollaborationRequest
{
    public string? Summary { get; set; }
}

public class PublishDocumentCollaborationResponse
{
    /// <summary>
    /// Holds the publish record's identifiers, numbers, summary and timestamp plus
    /// CollaborativeDocumentId, but leaves out the checksum, size and publisher name and picture.
    /// </summary>
    public Guid CollaborativeDocumentId { get; set; }
    public Guid PublishRecordId { get; set; }
    public Guid PublishedDocumentId { get; set; }
    public Guid? PreviousPublishedDocumentId { get; set; }
    public int PublishedDocumentVersion { get; set; }
    public int PublishedRevisionNumber { get; set; }
    public string? Summary { get; set; }
    public Guid PublishedByUserId { get; set; }
    public DateTime PublishedAtUtc { get; set; }
    public bool CreatedNewVersion { get; set; }
}
