/*
 * Write side of the passage index, organized per document: replaces or deletes one document's
 * passages and refreshes an organization's authorization metadata.
 */
using System.Collections.Generic;
using AlraLix.Domain.Models;

namespace AlraLix.Domain.Services;

public interface ISearchPassageStore
{
    Task ReplaceDocumentPassagesAsync(
        Guid documentId,
        IReadOnlyList<SearchPassageDocument> passages,
        CancellationToken cancellationToken = default);

    Task DeleteDocumentPassagesAsync(Guid documentId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Same signature as the asset store's organization metadata refresh.
    /// </summary>
    Task RefreshOrganizationAuthorizationMetadataAsync(Guid organizationId,
        SearchAuthorizationMetadata metadata,
        CancellationToken cancellationToken = default);
}
