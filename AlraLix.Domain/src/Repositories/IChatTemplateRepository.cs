/*
 * Persistence contract for chat templates, keyed by organization and target entity type. Their
 * channels are listed by template id and can be added, updated and removed one at a time.
 */
using AlraLix.Domain.Entities;
using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Repositories;

public interface IChatTemplateRepository
{
    /// <summary>
    /// Takes an organization and a target entity type and returns a single template for that pair.
    /// </summary>
    Task<ChatTemplate> GetByOrganizationAndTargetTypeAsync(
        Guid organizationId,
        ChatEntityType targetEntityType,
        CancellationToken cancellationToken = default
    );

    Task<IReadOnlyList<ChatTemplateChannel>> ListChannelsAsync(
        Guid chatTemplateId,
        CancellationToken cancellationToken = default
    );

    Task AddTemplateAsync(ChatTemplate template, CancellationToken cancellationToken = default);

    Task UpdateTemplateAsync(ChatTemplate template, CancellationToken cancellationToken = default);

    Task AddTemplateChannelAsync(
        ChatTemplateChannel channel,
        CancellationToken cancellationToken = default
    );

    Task UpdateTemplateChannelAsync(
        ChatTemplateChannel channel,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Only channels have a remove method here; templates themselves can only be added or updated.
    /// </summary>
    Task RemoveTemplateChannelAsync(
        ChatTemplateChannel channel,
        CancellationToken cancellationToken = default
    );
}
