/*
 * An empty chat contract class; it declares no properties or methods.
 */
namespace AlraLix.Contracts.Chat;

public class ChatChannelDefinitionRequest
{
}
