/*
 * Describes one compute worker as a plain entity with no behavior: its identity and pool
 * membership, heartbeat and status, and API token and NATS credential fields. It also holds
 * reported RAM, scratch and assignment capacity, container runtime and registry reachability, and
 * operator controls such as draining and notes. Every navigation collection is initialised to an
 * empty list, so reading one on a new instance yields an empty collection rather than null.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class Worker
{
    /// <summary>
    /// Upper length for OperatorNotesMarkdown, 20,000 characters; the property setter does not
    /// enforce it.
    /// </summary>
    public const int MaxOperatorNotesMarkdownLength = 20_000;

    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string Node { get; set; } = string.Empty;
    /// <summary>
    /// A worker created without an explicit provider reads back as OnPrem.
    /// </summary>
    public WorkerProvider Provider { get; set; } = WorkerProvider.OnPrem;

    /// <summary>Comma-separated list of pipeline capabilities (e.g. "frames,lod").</summary>
    public string Capabilities { get; set; } = string.Empty;

    /// <summary>Admin-assigned placement role. "default" means not explicitly assigned.</summary>
    public string CapabilityClass { get; set; } = "default";
    /// <summary>Operator-controlled opt-in for the opportunistic worker_jobs fallback.</summary>
    public bool CanAcceptJobs { get; set; } = true;
    public WorkerKind Kind { get; set; }
    public WorkerStatus Status { get; set; }
    public DateTime LastHeartbeat { get; set; }
    public string IpAddress { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public DateTime? ProvisionedAt { get; set; }
    public DateTime? IdleSince { get; set; }
    public DateTime? TerminationRequestedAt { get; set; }
    /// <summary>
    /// Kept as a bare nullable id with no navigation property, separate from the Jobs collection.
    /// </summary>
    public Guid? CurrentJobId { get; set; }
    public bool IsEphemeral { get; set; }
    /// <summary>
    /// Two pool references are stored, each with its own copied display name string, and nothing in
    /// this class keeps a name in step with its pool.
    /// </summary>
    public Guid PoolId { get; set; }
    public string PoolDisplayName { get; set; } = string.Empty;
    public Guid PrimaryPoolId { get; set; }
    public string PrimaryPoolDisplayName { get; set; } = string.Empty;
    public bool AcceptsCrossPoolRequests { get; set; }
    public string? ProviderInstanceId { get; set; }
    /// <summary>
    /// Each credential is a stored string plus issued, revoked and, for NATS, expiry timestamps, so
    /// the row records a credential's whole lifecycle without a separate table.
    /// </summary>
    public string? ApiTokenHash { get; set; }
    public DateTime? ApiTokenIssuedAt { get; set; }
    public DateTime? ApiTokenRevokedAt { get; set; }
    public string? NatsCredentialId { get; set; }
    public string? NatsCredentialHash { get; set; }
    public DateTime? NatsCredentialIssuedAt { get; set; }
    public DateTime? NatsCredentialExpiresAt { get; set; }
    public DateTime? NatsCredentialRevokedAt { get; set; }
    /// <summary>
    /// Starts at 1, as does the field of the same name on WorkerResourceSnapshot.
    /// </summary>
    public int ResourceSchemaVersion { get; set; } = 1;
    public long TotalRamBytes { get; set; }
    public long FreeRamBytes { get; set; }
    public long TotalScratchBytes { get; set; }
    public long FreeScratchBytes { get; set; }
    /// <summary>
    /// MaxConcurrentAssignments and ReportedMaxConcurrentAssignments both default to 1, while
    /// ConfiguredMaxConcurrentAssignments is null until set. This class does not choose which of
    /// the three governs.
    /// </summary>
    public int ActiveAssignmentCount { get; set; }
    public int MaxConcurrentAssignments { get; set; } = 1;
    public int ReportedMaxConcurrentAssignments { get; set; } = 1;
    public int? ConfiguredMaxConcurrentAssignments { get; set; }
    public DateTime? ConfigurationUpdatedAt { get; set; }
    public string? RemoteConfigurationJson { get; set; }
    public bool HttpPollingFallbackEnabled { get; set; }
    public bool IsDraining { get; set; }
    public DateTime? DrainRequestedAt { get; set; }
    /// <summary>
    /// Both default to true, so a fresh row assumes a usable container runtime and a reachable
    /// registry until either is set to false.
    /// </summary>
    public bool ContainerRuntimeAvailable { get; set; } = true;
    public string ContainerRuntimeKind { get; set; } = string.Empty;
    public bool RegistryReachable { get; set; } = true;
    public DateTime? RegistryCheckedAt { get; set; }
    public string? RegistryStatus { get; set; }
    public string? ResourceMetadataJson { get; set; }

    /// <summary>Server-authoritative operator notes (Markdown) about this worker.</summary>
    public string? OperatorNotesMarkdown { get; set; }

    public ICollection<Job> Jobs { get; set; } = new List<Job>();
    public ICollection<ComputeProvisioningRequest> ProvisioningRequests { get; set; } = new List<ComputeProvisioningRequest>();
    public ICollection<JobExecutionAttempt> JobExecutionAttempts { get; set; } = new List<JobExecutionAttempt>();
    public ICollection<JobResourceAllocation> ResourceAllocations { get; set; } = new List<JobResourceAllocation>();
    public ICollection<JobResourceAllocationGpu> ResourceAllocationGpus { get; set; } = new List<JobResourceAllocationGpu>();
    public ICollection<WorkerResourceSnapshot> ResourceSnapshots { get; set; } = new List<WorkerResourceSnapshot>();
    public ICollection<WorkerGpuResource> GpuResources { get; set; } = new List<WorkerGpuResource>();
    public ICollection<WorkerStorageMountResource> StorageMountResources { get; set; } = new List<WorkerStorageMountResource>();
    public ICollection<WorkerStoragePath> StoragePaths { get; set; } = new List<WorkerStoragePath>();
    public ICollection<WorkerUtilizationSample> UtilizationSamples { get; set; } = new List<WorkerUtilizationSample>();
    public ICollection<DispatchOutboxEntry> DispatchOutboxEntries { get; set; } = new List<DispatchOutboxEntry>();
    public ICollection<WorkerPoolLogin> PoolLogins { get; set; } = new List<WorkerPoolLogin>();
    public ICollection<WorkerCapacityLease> CapacityLeases { get; set; } = new List<WorkerCapacityLease>();
    public ICollection<WorkerRuntimeCommand> RuntimeCommands { get; set; } = new List<WorkerRuntimeCommand>();
    public ICollection<PipelineCheckpoint> OwnedPipelineCheckpoints { get; set; } = new List<PipelineCheckpoint>();
    public ICollection<PipelineSnapshotReservation> SnapshotReservations { get; set; } = new List<PipelineSnapshotReservation>();
}
