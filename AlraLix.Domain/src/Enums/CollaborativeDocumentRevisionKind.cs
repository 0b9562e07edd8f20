namespace AlraLix.Domain.Enums;

/// <summary>
/// Identifies the origin of a collaborative document revision.
/// </summary>
public enum CollaborativeDocumentRevisionKind
{
	/// <summary>
	/// The revision was created by an initial import from the current pixels document.
	/// </summary>
	InitialImport = 0,

	/// <summary>
	/// The revision preserves a durable bounded-replay boundary.
	/// </summary>
	Checkpoint = 1,

	/// <summary>
	/// The revision materialized by a new revision head was created by restoring prior content.
	/// </summary>
	Restore = 2,

	/// <summary>
	/// The revision pins voluntary publication of its exact materialized content.
	/// </summary>
	Publish = 3,

	/// <summary>
	/// The revision applied one client edit batch.
	/// </summary>
	OperationBatch = 4
}
