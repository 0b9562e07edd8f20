/*
 * Search interaction actions, from ResultClick (0) through QueryReformulated (5).
 */
namespace AlraLix.Domain.Enums;

public enum SearchInteractionAction
{
    ResultClick = 0,
    PreviewOpen = 1,
    DocumentOpen = 2,
    Download = 3,
    CopySnippet = 4,
    QueryReformulated = 5,
}
