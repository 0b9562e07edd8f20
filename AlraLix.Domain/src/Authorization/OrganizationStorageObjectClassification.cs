/*
 * Maps a storage classification target to a storage pool; only Document and Bundle targets get a
 * pool.
 */
namespace AlraLix.Domain.Authorization;

/// <summary>Immutable organization-owned blob category.</summary>
public sealed record OrganizationStorageObjectClassification(
    string Key,
    OrganizationStorageClassificationTarget Target,
    OrganizationStorageAccountingRole AccountingRole,
    string Source,
    string Rationale)
{
    public OrganizationStoragePool? Pool => Target switch
    {
        OrganizationStorageClassificationTarget.Document => OrganizationStoragePool.Document,
        OrganizationStorageClassificationTarget.Bundle => OrganizationStoragePool.Bundle,
        _ => null,
    };
    /// <summary>
    /// A classification is billable only when its target maps to a pool.
    /// </summary>
    public bool IsBillable => Pool is not null;
}
