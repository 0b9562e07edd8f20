/*
 * Assignment origin mutations: Upsert (0) or Revoke (1).
 */
namespace AlraLix.Domain.Repositories;

public enum AssignmentOriginMutationKind
{
    Upsert = 0,
    Revoke = 1,
}
