/*
 * Declares Matrix chat provisioning: syncing a context's chat setup and ensuring one user's
 * membership, each call returning its own result type.
 */
namespace AlraLix.Domain.Services;

public interface IMatrixChatProvisioningService
{
    Task<MatrixChatProvisioningResult> SyncContextAsync(MatrixChatProvisioningRequest request, CancellationToken cancellationToken = default);
    Task<MatrixChatEnsureMembershipResult> EnsureUserMembershipAsync(MatrixChatEnsureMembershipRequest request, CancellationToken cancellationToken = default);
}
