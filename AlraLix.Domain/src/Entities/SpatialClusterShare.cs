using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Human subject grant on a <see cref="SpatialCluster"/>. Subject is intentionally
/// polymorphic in the domain layer; service-layer creation and scope queries resolve it to a
/// person with an active membership in a participating organization.
/// </summary>
public class SpatialClusterShare
{
    /// <summary>
    /// Subject is resolved by SubjectType plus SubjectId, so the pair must be read together;
    /// SubjectId alone does not say which kind of subject it names.
    /// </summary>
    public Guid Id { get; set; }
    public Guid SpatialClusterId { get; set; }
    public SpatialCluster SpatialCluster { get; set; } = null!;
    public OwnerType SubjectType { get; set; }
    public Guid SubjectId { get; set; }
    public ClusterShareRole Role { get; set; }
    /// <summary>
    /// Records who made the grant; UpdatedAt stays null until the grant is first changed.
    /// </summary>
    public Guid CreatedByUserId { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }
}
