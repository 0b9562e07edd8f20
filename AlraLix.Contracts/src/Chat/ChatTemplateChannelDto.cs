/*
 * An empty chat template channel contract class with no members declared.
 */
namespace AlraLix.Contracts.Chat;

public class ChatTemplateChannelDto
{
}
