/*
 * Data shapes for chat. A context tied to one entity carries its channel list and provisioning
 * status. A bootstrap payload wraps that context with the homeserver address, server name, Matrix
 * user ID and login token for a client. Channel templates are keyed by organization and target
 * entity type, and there is a whole-list channel replacement request and a plain error body.
 */
namespace AlraLix.Contracts.Chat;

public sealed class ChatContextDto
{
    public Guid Id { get; set; }
    public ChatEntityTypeDto EntityType { get; set; }
    public Guid EntityId { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    /// <summary>
    /// Nullable, so a context can exist before any Matrix space room ID is recorded.
    /// </summary>
    public string? MatrixSpaceRoomId { get; set; }
    public ChatProvisioningStatusDto ProvisioningStatus { get; set; }

    public List<ChatChannelDto> Channels { get; set; } = [];
}

public sealed class ChatBootstrapDto
{
    public bool MembershipEnsured { get; set; }
    public string HomeserverBaseUrl { get; set; } = string.Empty;
    public string ServerName { get; set; } = string.Empty;
    public string MatrixUserId { get; set; } = string.Empty;
    public string LoginToken { get; set; } = string.Empty;
    public ChatContextDto Context { get; set; } = new();
}

public sealed class ChatTemplateDto
{
    public Guid OrganizationId { get; set; }
    public ChatEntityTypeDto TargetEntityType { get; set; }
    public List<ChatTemplateChannelDto> Channels { get; set; } = [];
}

public sealed class ReplaceChatChannelsRequest
{
    public List<ChatChannelDefinitionRequest> Channels { get; set; } = [];
}

public sealed class ChatErrorResponse
{
    public string Error { get; set; } = string.Empty;
}
