/*
 * A named cluster belonging to an owner given by OwnerType and OwnerId. It has a display color
 * with a default value, a light-text flag defaulting to true, an optional thumbnail artifact, and
 * collections of locations, document artifacts, shares and contacts.
 */
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

public class SpatialCluster
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string? Description { get; set; }
    public string Color { get; set; } = "#2F6B7A";
    public bool UseLightText { get; set; } = true;
    public OwnerType OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    /// <summary>
    /// Excluded from JSON output along with ThumbnailArtifact, so the thumbnail reference is not
    /// serialized.
    /// </summary>
    [JsonIgnore] public Guid? ThumbnailArtifactId { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// The four NotMapped URL and expiry properties have no database columns, so they are empty on
    /// a freshly loaded entity unless set in code.
    /// </summary>
    [NotMapped] public string? ThumbnailUrl { get; set; }
    [NotMapped] public DateTimeOffset? ThumbnailUrlExpiresAt { get; set; }
    [NotMapped] public string? HeroImageUrl { get; set; }
    [NotMapped] public DateTimeOffset? HeroImageUrlExpiresAt { get; set; }
    [JsonIgnore] public FileArtifact? ThumbnailArtifact { get; set; }
    public ICollection<SpatialLocation> Locations { get; set; } = new List<SpatialLocation>();
    public ICollection<FileArtifact> DocumentArtifacts { get; set; } = new List<FileArtifact>();
    public ICollection<SpatialClusterShare> Shares { get; set; } = new List<SpatialClusterShare>();
    public ICollection<Contact> Contacts { get; set; } = new List<Contact>();
}
