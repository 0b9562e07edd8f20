/*
 * Kinds of user interaction with search results, numbered from zero.
 */
namespace AlraLix.Contracts.Search;

public enum SearchInteractionActionDto
{
    ResultClick = 0,
    PreviewOpen = 1,
    DocumentOpen = 2,
    Download = 3,
    CopySnippet = 4,
    QueryReformulated = 5,
}
