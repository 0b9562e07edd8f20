/*
 * Describes one notification aimed at a target chosen by TargetType, with an optional typed origin
 * linking it back to the item it concerns. Per-user read state is kept in the Recipients rows, not
 * on this entity.
 */
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>Immutable notification envelope. user-scoped recipients carry mutable per-row read state.</summary>
public class Notification
{
    /// <summary>
    /// Length caps for the text fields; the class itself does not check them.
    /// </summary>
    public const int TypeMaxLength = 120;
    public const int TitleMaxLength = 200;
    public const int BodyMaxLength = 2000;
    public const int OriginTypeMaxLength = 120;
    public const int OriginUrlMaxLength = 2000;
    public const int OriginLabelMaxLength = 300;

    public Guid Id { get; set; }
    public NotificationTargetType TargetType { get; set; }
    /// <summary>
    /// Nothing in this class ties TargetUserId or TargetOrganizationId to TargetType; both IDs are
    /// nullable.
    /// </summary>
    public Guid? TargetUserId { get; set; }
    public Guid? TargetOrganizationId { get; set; }
    public string Type { get; set; } = string.Empty;
    public string Title { get; set; } = string.Empty;
    public string? Body { get; set; }
    public NotificationSeverity Severity { get; set; }

    // Typed origin
    public string? OriginType { get; set; }
    public Guid? OriginId { get; set; }
    public string? OriginUrl { get; set; }
    public string? OriginLabel { get; set; }

    // Server-derived origin context. Never accepted from browser-provided notification data.
    public Guid? OriginOrganizationId { get; set; }
    public Guid? OriginClusterId { get; set; }
    public Guid? OriginLocationId { get; set; }
    public Guid? OriginDocumentId { get; set; }
    public Guid? OriginBundleId { get; set; }
    /// <summary>
    /// Free-form JSON payload kept as a string and not parsed here.
    /// </summary>
    public string? OriginDataJson { get; set; }

    public Guid? CreatedByUserId { get; set; }
    public User? CreatedByUser { get; set; }
    public DateTime CreatedAtUtc { get; set; }

    public ICollection<NotificationRecipient> Recipients { get; set; } = new List<NotificationRecipient>();
}
