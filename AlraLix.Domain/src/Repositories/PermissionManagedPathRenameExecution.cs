/*
 * Two immutable records. The first holds the inputs for renaming one assignment's managed path,
 * including the rules it expects to find. The second reports the outcome, with counts of rewritten
 * assignments, renamed folders and rewritten documents.
 */
namespace AlraLix.Domain.Repositories;

public sealed record PermissionManagedPathRenameExecution(
    Guid OrganizationId,
    Guid PermissionAssignmentId,
    string TargetPath,
    Guid ActorUserId,
    DateTime OccurredAtUtc,
    Guid CorrelationId,
    IReadOnlyList<PermissionManagedPathRenameRule> ExpectedRules);

public sealed record PermissionManagedPathRenameExecutionResult(
    Guid OrganizationId,
    Guid PermissionAssignmentId,
    string SourcePath,
    string TargetPath,
    int RewrittenAssignmentCount,
    int RenamedFolderCount,
    int RewrittenDocumentCount,
    Guid CorrelationId);
