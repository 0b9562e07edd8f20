/*
 * Search asset task actions are numbered from 1, so zero names no member.
 */
namespace AlraLix.Domain.Enums;

public enum SearchAssetTaskAction
{
    Upsert = 1,
    Delete = 2,
    DeleteByCluster = 3,
    DeleteByLocation = 4,
    ReconcileOrganizationAuthorization = 5,
}
