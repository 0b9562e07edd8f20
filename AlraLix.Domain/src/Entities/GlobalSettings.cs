/*
 * An empty domain entity class with no members declared.
 */
namespace AlraLix.Domain.Entities;

public class GlobalSettings
{
}
