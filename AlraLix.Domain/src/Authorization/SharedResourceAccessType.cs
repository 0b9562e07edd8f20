/*
 * Kinds of shared resource access; Cluster is the only one.
 */
namespace AlraLix.Domain.Authorization;

public enum SharedResourceAccessType
{
    Cluster,
}
