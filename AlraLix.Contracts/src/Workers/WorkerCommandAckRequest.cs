namespace AlraLix.Contracts.Workers;

/// <summary>
/// Acknowledges a command for a worker, with a success flag, error text, and an optional result
/// body and content type.
/// </summary>
public class WorkerCommandAckRequest
{
    public Guid WorkerId { get; set; }
    public bool Succeeded { get; set; }
    public string Error { get; set; } = string.Empty;
    public string? ResultJson { get; set; }
    public string? ResultContentType { get; set; }
}
