namespace AlraLix.Domain.Enums;

/// <summary>
/// Specifies the scope level of a document folder.
/// </summary>
public enum DocumentFolderScopeType
{
	/// <summary>
	/// Represents an organization-wide document folder.
	/// </summary>
	Organization = 0,

	/// <summary>
	/// Represents a cluster-scoped document folder.
	/// </summary>
	Cluster = 1,

	/// <summary>
	/// Represents a location-scoped document folder.
	/// </summary>
	Location = 2,
}
