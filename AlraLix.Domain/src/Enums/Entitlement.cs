namespace AlraLix.Domain.Enums;

/// <summary>
/// Values are implicitly numbered from 0, so reordering them changes the meaning of stored values.
/// </summary>
public enum Entitlement
{
    /// <summary>
    /// Developer-only: Strictly local-disk fallback testing mode.
    /// </summary>
    EvtaDex = 0,

    /// <summary>
    /// Developer-only: Network Storage standalone (e.g. S3 on-prem).
    /// </summary>
    PixAtlas,

    /// <summary>
    /// Premium: Seamless burst to cloud GPU environments (Azure AKS GPU node pool).
    /// </summary>
    PixService
}
