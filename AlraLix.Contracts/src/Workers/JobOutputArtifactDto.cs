/*
 * An empty workers contract class; it declares no properties or methods.
 */
namespace AlraLix.Contracts.Workers;

public class JobOutputArtifactDto
{
}
