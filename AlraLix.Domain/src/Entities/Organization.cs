/*
 * Holds only an organization's Guid identifier, which defaults to Guid.Empty.
 */
namespace AlraLix.Domain.Entities;

public class Organization
{
    public Guid Id { get; set; }
}
