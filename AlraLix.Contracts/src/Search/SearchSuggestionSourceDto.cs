/*
 * Sources a search suggestion can come from, numbered from zero.
 */
namespace AlraLix.Contracts.Search;

public enum SearchSuggestionSourceDto
{
    Lexical = 0,
    Widened = 1,
    Ai = 2,
    Autocomplete = 3,
    History = 4,
}
