/*
 * Carries the new path for an existing document folder.
 */
namespace AlraLix.Contracts.Spatial;

public class UpdateDocumentFolderRequest
{
    public string Path { get; set; } = string.Empty;
}
