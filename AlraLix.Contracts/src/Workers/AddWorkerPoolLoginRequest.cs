/*
 * Carries a login token that DataAnnotations validation requires to be a non-empty string.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLix.Contracts.Workers;

public sealed class AddWorkerPoolLoginRequest
{
    [Required]
    [MinLength(1)]
    public string LoginToken { get; set; } = string.Empty;
}
