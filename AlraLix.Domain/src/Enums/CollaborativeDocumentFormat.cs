namespace AlraLix.Domain.Enums;

/// <summary>
/// Identifies the format contract for a collaborative document.
/// </summary>
public enum CollaborativeDocumentFormat
{
	/// <summary>
	/// Plain text collaboration content.
	/// </summary>
	PlainText = 0,

	/// <summary>
	/// GAEB X86 collaboration content.
	/// </summary>
	GaebX86 = 1,

	/// <summary>
	/// OOXML Word document collaboration content.
	/// </summary>
	Docx = 2,

	/// <summary>
	/// OOXML Excel document collaboration content.
	/// </summary>
	Xlsx = 3,

	/// <summary>
	/// OOXML PowerPoint document collaboration content.
	/// </summary>
	Pptx = 4
}
