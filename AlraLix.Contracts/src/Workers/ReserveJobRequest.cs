/*
 * Asks for a job for one worker by pipeline and capability class, which defaults to default.
 */
namespace AlraLix.Contracts.Workers;

public class ReserveJobRequest
{
    public Guid WorkerId { get; set; }
    public string Pipeline { get; set; } = string.Empty;
    public string CapabilityClass { get; set; } = "default";
}
