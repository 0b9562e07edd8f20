/*
 * An empty chat channel contract class with no members.
 */
namespace AlraLix.Contracts.Chat;

public class ChatChannelDto
{
}
