/*
 * Contracts for report templates and location reports: a full template definition, a lighter list
 * item and two update requests. The defaults give a new template the print media type, an empty
 * JSON object as content template and "body" as its body field path.
 */
using System.ComponentModel.DataAnnotations;
using AlraLix.Contracts.Spatial;

namespace AlraLix.Contracts.Reports;

public sealed class ReportTemplateDefinitionDto
{
    public Guid Id { get; set; }
    public OwnerTypeDto OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public string Key { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string HtmlLayoutTemplate { get; set; } = string.Empty;
    public string StylesheetTemplate { get; set; } = string.Empty;
    public string CssMediaType { get; set; } = "print";
    public string ContentTemplateJson { get; set; } = "{}";
    public string BodyFieldPath { get; set; } = "body";
}

/// <summary>
/// Leaves out the layout, stylesheet, content template and media type, but keeps BodyFieldPath with
/// the same default as the full definition.
/// </summary>
public sealed class ReportTemplateListItemDto
{
    public Guid Id { get; set; }
    public OwnerTypeDto OwnerType { get; set; }
    public Guid OwnerId { get; set; }
    public string Key { get; set; } = string.Empty;
    public string DisplayName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string BodyFieldPath { get; set; } = "body";
}

/// <summary>
/// Every field is nullable, so a request can carry only the title, key or content it sets.
/// </summary>
public sealed class UpdateLocationReportRequest
{
    public string? TemplateKey { get; set; }
    public string? Title { get; set; }
    public string? ContentJson { get; set; }
}

/// <summary>
/// Every field is nullable, so a request can carry only some of them; the type itself gives null no
/// meaning.
/// </summary>
public sealed class UpdateReportTemplateRequest
{
    public string? DisplayName { get; set; }
    public string? Description { get; set; }
    public string? HtmlLayoutTemplate { get; set; }
    public string? StylesheetTemplate { get; set; }
    public string? ContentTemplateJson { get; set; }
    public string? BodyFieldPath { get; set; }
    public string? CssMediaType { get; set; }
}
