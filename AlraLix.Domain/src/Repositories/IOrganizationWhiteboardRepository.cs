/*
 * Declares persistence for an organization's whiteboard, looked up by organization id or board id,
 * and for its columns, notes and event history. Reads default to untracked results without active
 * items unless the caller sets the flags. Adding entities and saving are separate calls: each Add
 * method takes one entity, and SaveChangesAsync is exposed on its own.
 */
using System.Collections.Generic;
using AlraLix.Domain.Entities;

namespace AlraLix.Domain.Repositories;

public interface IOrganizationWhiteboardRepository
{
    /// <summary>
    /// Runs the caller's action for the given organization id and returns whatever the action's
    /// task yields. The action receives a CancellationToken for the work it does inside.
    /// </summary>
    Task<TResult> ExecuteWithOrganizationLockAsync<TResult>(
        Guid organizationId,
        Func<CancellationToken, Task<TResult>> action,
        CancellationToken cancellationToken = default);

    Task<OrganizationWhiteboard?> GetByOrganizationIdAsync(
        Guid organizationId,
        bool includeActiveItems = false,
        bool tracking = false,
        CancellationToken cancellationToken = default);

    Task<OrganizationWhiteboard?> GetByIdAsync(
        Guid boardId,
        bool includeActiveItems = false,
        bool tracking = false,
        CancellationToken cancellationToken = default);

    Task<OrganizationWhiteboardColumn?> GetActiveColumnAsync(
        Guid boardId,
        Guid columnId,
        bool tracking = false,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Notes can be fetched with includeDeleted, which is not offered for columns;
    /// GetActiveColumnAsync has no such flag.
    /// </summary>
    Task<OrganizationWhiteboardNote?> GetNoteAsync(
        Guid boardId,
        Guid noteId,
        bool includeDeleted = false,
        bool tracking = false,
        CancellationToken cancellationToken = default);

    Task<OrganizationWhiteboardEvent?> GetLatestEventAtOrBeforeAsync(
        Guid boardId,
        DateTime occurredAtUtc,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Offset and limit are both optional nullable ints, and noteId is optional, so the list can be
    /// fetched for the whole board or for one note.
    /// </summary>
    Task<IReadOnlyList<OrganizationWhiteboardEvent>> ListEventsAsync(
        Guid boardId,
        Guid? noteId = null,
        int? offset = null,
        int? limit = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Answers with a bool instead of returning notes, for checks that only need to know whether a
    /// column still holds active notes.
    /// </summary>
    Task<bool> HasActiveNotesInColumnAsync(
        Guid boardId,
        Guid columnId,
        CancellationToken cancellationToken = default);

    Task AddBoardAsync(OrganizationWhiteboard board, CancellationToken cancellationToken = default);

    Task AddColumnAsync(OrganizationWhiteboardColumn column, CancellationToken cancellationToken = default);

    Task AddNoteAsync(OrganizationWhiteboardNote note, CancellationToken cancellationToken = default);

    Task AddEventAsync(OrganizationWhiteboardEvent boardEvent, CancellationToken cancellationToken = default);

    Task SaveChangesAsync(CancellationToken cancellationToken = default);
}
