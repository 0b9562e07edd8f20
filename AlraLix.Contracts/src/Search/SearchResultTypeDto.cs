/*
 * Kinds of result a search can return, numbered from zero.
 */
namespace AlraLix.Contracts.Search;

public enum SearchResultTypeDto
{
    Cluster = 0,
    Location = 1,
    Document = 2,
    DocumentContent = 3,
    SpatialMetadata = 4,
}
