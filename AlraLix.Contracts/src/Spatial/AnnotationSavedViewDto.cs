/*
 * An empty spatial contract class with no members declared.
 */
namespace AlraLix.Contracts.Spatial;

public class AnnotationSavedViewDto
{
}
