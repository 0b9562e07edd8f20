/*
 * Board view that nests columns, each holding its notes, stamped with a version number, an as-of
 * time and a historical flag.
 */
namespace AlraLix.Contracts.Whiteboards;

public class OrganizationWhiteboardDto
{
    public Guid Id { get; set; }
    public Guid OrganizationId { get; set; }
    public string Name { get; set; } = string.Empty;
    public int Version { get; set; }
    public DateTime AsOfUtc { get; set; }
    public bool IsHistorical { get; set; }
    public List<WhiteboardColumnDto> Columns { get; set; } = [];
}
