/*
 * The two organization storage pools: Document and Bundle.
 */
namespace AlraLix.Domain.Authorization;

public enum OrganizationStoragePool
{
    Document,
    Bundle,
}
