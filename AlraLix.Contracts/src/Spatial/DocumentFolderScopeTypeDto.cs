/*
 * Scope levels a document folder can belong to, numbered from zero.
 */
namespace AlraLix.Contracts.Spatial;

public enum DocumentFolderScopeTypeDto
{
    Organization = 0,
    Cluster = 1,
    Location = 2
}
