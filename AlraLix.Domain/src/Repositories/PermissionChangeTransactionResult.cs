/*
 * Wraps a change's result with three version counters and a correlation ID.
 */
namespace AlraLix.Domain.Repositories;

public sealed record PermissionChangeTransactionResult<T>(
    T Result,
    long PermissionVersion,
    long PolicyVersion,
    long AuthorizationStateConcurrencyVersion,
    Guid CorrelationId);
