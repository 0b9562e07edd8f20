/*
 * Snapshot of one report-generation job as plain settable properties: ids, status text, progress,
 * timestamps, and the document and download details once they are set.
 */
namespace AlraLix.Contracts.Reports;

public sealed class ReportGenerationJobStatusDto
{
    public Guid JobId { get; set; }
    public Guid ReportId { get; set; }
    public string Status { get; set; } = string.Empty;
    /// <summary>
    /// Stored apart from ProgressBytes and TotalBytes, not computed from them and not
    /// range-checked.
    /// </summary>
    public int ProgressPercent { get; set; }
    public long ProgressBytes { get; set; }
    public long TotalBytes { get; set; }
    public string? StatusMessage { get; set; }
    public string? Error { get; set; }
    public DateTime RequestedAtUtc { get; set; }
    public DateTime? StartedAtUtc { get; set; }
    public DateTime? CompletedAtUtc { get; set; }
    public Guid? DocumentId { get; set; }
    public string? DownloadUrl { get; set; }
    public DateTime? ExpiresAt { get; set; }
    public string? FileName { get; set; }
    public long? SizeBytes { get; set; }
}
