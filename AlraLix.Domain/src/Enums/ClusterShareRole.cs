namespace AlraLix.Domain.Enums;

/// <summary>
/// Specifies the level of access a shared user or public link has to a cluster.
/// </summary>
public enum ClusterShareRole
{
	/// <summary>
	/// The shared user can view locations, models, documents, and download content.
	/// </summary>
	Viewer = 0,

	/// <summary>
	/// The shared user can create and modify annotations, upload documents, and collaborate in chat.
	/// </summary>
	Contributor = 1
}
