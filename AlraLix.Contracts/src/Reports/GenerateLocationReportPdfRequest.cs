/*
 * Holds an optional file name and folder path for generating a location report PDF.
 */
namespace AlraLix.Contracts.Reports;

public sealed class GenerateLocationReportPdfRequest
{
    public string? FileName { get; set; }
    public string? FolderPath { get; set; }
}
