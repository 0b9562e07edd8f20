/*
 * An empty workers contract class with no members declared.
 */
namespace AlraLix.Contracts.Workers;

public class JobPipelineLogFileDto
{
}
