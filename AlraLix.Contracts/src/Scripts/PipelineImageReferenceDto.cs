/*
 * An empty scripts contract class with no members declared.
 */
namespace AlraLix.Contracts.Scripts;

public class PipelineImageReferenceDto
{
}
