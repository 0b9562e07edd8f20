/*
 * Search strategies a request can select; Keyword is zero and the default.
 */
namespace AlraLix.Contracts.Search;

public enum SearchModeDto
{
    Keyword = 0,
    Hybrid = 1,
    Semantic = 2,
}
