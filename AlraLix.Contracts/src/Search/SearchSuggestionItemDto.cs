/*
 * An empty search contract class; it declares no properties or methods.
 */
namespace AlraLix.Contracts.Search;

public class SearchSuggestionItemDto
{
}
