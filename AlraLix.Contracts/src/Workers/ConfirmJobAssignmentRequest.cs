/*
 * Confirms a job assignment under a worker's lease, with optional attempt and assignment ids and
 * the checkpoint contract versions the worker supports, empty by default.
 */
namespace AlraLix.Contracts.Workers;

public class ConfirmJobAssignmentRequest
{
    public Guid WorkerId { get; set; }

    public Guid LeaseId { get; set; }

    public Guid? AttemptId { get; set; }

    public Guid? AssignmentId { get; set; }

    public IReadOnlyList<string> SupportedCheckpointContractVersions { get; set; } = Array.Empty<string>();
}
