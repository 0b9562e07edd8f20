/*
 * An empty repository candidate class with no members declared.
 */
namespace AlraLix.Domain.Repositories;

public sealed class SharedClusterTargetCandidate
{
}
