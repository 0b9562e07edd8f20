namespace AlraLix.Domain.Enums;

/// <summary>
/// Identifies the newline style represented by a collaborative document.
/// </summary>
public enum CollaborativeDocumentNewlineStyle
{
	/// <summary>
	/// The newline style has not been determined.
	/// </summary>
	Unknown = 0,

	/// <summary>
	/// A line feed newline style.
	/// </summary>
	Lf = 1,

	/// <summary>
	/// A carriage return and line feed newline style.
	/// </summary>
	CrLf = 2,

	/// <summary>
	/// A carriage return-only newline style.
	/// </summary>
	Cr = 3,

	/// <summary>
	/// The document uses more than one newline style.
	/// </summary>
	Mixed = 4
}
