/*
 * Persistence contract for chat contexts tied to an entity, and for their channels. It covers
 * lookup by entity or id, paged listing per organization, channel listing and slug lookup, plus
 * adds and updates.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IChatContextRepository
{
    Task<ChatContext> GetByEntityAsync(
        ChatEntityType entityType,
        Guid entityId,
        CancellationToken cancellationToken = default
    );

    Task<ChatContext> GetByIdAsync(
        Guid id,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Pages with a nullable afterContextId cursor and a limit instead of an offset.
    /// </summary>
    Task<IReadOnlyList<ChatContext>> ListByOrganizationAsync(
        Guid organizationId,
        Guid? afterContextId,
        int limit,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// includeArchived defaults to false.
    /// </summary>
    Task<IReadOnlyList<ChatChannel>> ListChannelsAsync(
        Guid chatContextId,
        bool includeArchived = false,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Channels are looked up by slug within one chat context.
    /// </summary>
    Task<ChatChannel> GetChannelBySlugAsync(
        Guid chatContextId,
        string slug,
        CancellationToken cancellationToken = default
    );

    Task AddContextAsync(ChatContext context, CancellationToken cancellationToken = default);

    Task UpdateContextAsync(ChatContext context, CancellationToken cancellationToken = default);

    Task AddChannelAsync(ChatChannel channel, CancellationToken cancellationToken = default);

    Task UpdateChannelAsync(ChatChannel channel, CancellationToken cancellationToken = default);
}
