using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class SpatialLocation
{
    public Guid Id { get; set; }

    /// <summary>The <see cref="SpatialCluster"/> this location belongs to.</summary>
    public Guid SpatialClusterId { get; set; }
    /// <summary>
    /// Required navigation; null! only quiets the compiler until the row is loaded with its
    /// cluster.
    /// </summary>
    public SpatialCluster SpatialCluster { get; set; } = null!;

    public string Name { get; set; } = string.Empty;
    public string Address { get; set; } = string.Empty;
    public string? Description { get; set; }
    /// <summary>
    /// Coordinates are optional, so consumers must handle a location with a name and address but no
    /// position.
    /// </summary>
    public double? Latitude { get; set; }
    public double? Longitude { get; set; }
    public double? Altitude { get; set; }
    /// <summary>
    /// Ownership is polymorphic: OwnerType selects how OwnerId is read.
    /// </summary>
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// Aggregate annotation count across every job and artifact at this location. Computed at
    /// response time (not a database column) so the count is always current for the authorized,
    /// filtered annotation set; populated by the facility service for list/detail reads.
    /// </summary>
    public int AnnotationCount { get; set; }

    /// <summary>
    /// Collections start empty rather than null, so callers can add or enumerate without a null
    /// check on a new instance.
    /// </summary>
    public ICollection<Job> Jobs { get; set; } = new List<Job>();
    public ICollection<ArtifactBundle> ArtifactBundles { get; set; } = new List<ArtifactBundle>();
    public ICollection<FileArtifact> DocumentArtifacts { get; set; } = new List<FileArtifact>();
    public ICollection<LocationReport> Reports { get; set; } = new List<LocationReport>();
    public ICollection<SpatialAnnotation> Annotations { get; set; } = new List<SpatialAnnotation>();

    /// <summary>Human contacts that can work at this location (SHARED catalog model).</summary>
    public ICollection<Contact> Contacts { get; set; } = new List<Contact>();
}
