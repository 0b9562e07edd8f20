/*
 * Search result kinds, from Cluster (0) through SpatialMetadata (4).
 */
namespace AlraLix.Domain.Enums;

public enum SearchResultKind
{
    Cluster = 0,
    Location = 1,
    Document = 2,
    DocumentContent = 3,
    SpatialMetadata = 4,
}
