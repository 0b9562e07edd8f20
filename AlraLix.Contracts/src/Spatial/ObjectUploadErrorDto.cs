/*
 * An empty spatial error contract class with no members declared.
 */
namespace AlraLix.Contracts.Spatial;

public class ObjectUploadErrorDto
{
}
