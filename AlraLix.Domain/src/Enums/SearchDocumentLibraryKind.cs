/*
 * Document library kinds for search; Organization (0) is the default.
 */
namespace AlraLix.Domain.Enums;

public enum SearchDocumentLibraryKind
{
    Organization = 0,
    Cluster = 1,
    Location = 2,
}
