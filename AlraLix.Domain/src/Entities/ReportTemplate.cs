using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Entities;

/// <summary>
/// Immutable organization report definition. HTML and stylesheet templates use
/// typed Mustache tags resolved by a versioned presentation contract; no raw
/// evaluation occurs.
/// </summary>
public class ReportTemplate
{
    public Guid Id { get; set; }

    /// <summary>Reserved for a future independent package-level ownership axis.</summary>
    public OwnerType OwnerType { get; set; }

    /// <summary>
    /// Today this is always an <see cref="Organization.Id"/>. Organization is
    /// therefore the narrowest package owner exposed by the platform.
    /// </summary>
    public Guid OwnerId { get; set; }

    public string Key { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Mustache layout. Its tags are resolved by the presentation contract, not evaluated.
    /// </summary>
    public string HtmlLayoutTemplate { get; set; } = string.Empty;

    /// <summary>
    /// Mustache stylesheet rendered under the <c>print</c> media context. This
    /// is layered after (and may override) the system base stylesheet.
    /// </summary>
    public string StylesheetTemplate { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to an empty JSON object, so a template with no content still parses.
    /// </summary>
    public string ContentTemplateJson { get; set; } = "{}";

    /// <summary>
    /// Nullable writer-body path. <c>null</c>/empty omits the body slot;
    /// a value such as <c>body</c> or <c>summary.notes</c> selects that string
    /// array from the finalized content tree. It never disables platform blocks.
    /// </summary>
    public string? BodyFieldPath { get; set; } = "body";

    /// <summary>
    /// Nonsensitive stylesheet media context. Only <c>print</c> is emitted by
    /// the built-in document/B.2 renderer today; the explicit value stays stable
    /// across document and page output for future targets/APIs.
    /// </summary>
    public string CssMediaType { get; set; } = "print";

    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; set; }

    /// <summary>
    /// The creator is required. The updater stays null until the first update.
    /// </summary>
    public Guid CreatedByUserId { get; set; }
    public User CreatedByUser { get; set; } = null!;

    public Guid? UpdatedByUserId { get; set; }
    public User? UpdatedByUser { get; set; }
}
