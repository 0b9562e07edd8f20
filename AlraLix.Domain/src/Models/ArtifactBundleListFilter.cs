/*
 * Holds optional bundle list criteria, each defaulting to null.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Models;

// Filter kecil untuk daftar bundle.
public sealed record ArtifactBundleListFilter(
    ArtifactBundleType? BundleType = null,
    Guid? ParentBundleId = null,
    bool? HasParent = null,
    bool? HasChildren = null)
{
    /// <summary>
    /// Shared instance whose four criteria are all null.
    /// </summary>
    public static ArtifactBundleListFilter Empty { get; } = new();
}
