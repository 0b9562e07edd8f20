/*
 * Extra checks an action may require beyond its capability, such as storage capacity, job
 * admission, or an exact target only.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionActionRequirement
{
    StorageCapacity,
    MonthlyJobAdmission,
    ReferencedResourceAccess,
    PipelineScriptAccess,
    IntegratedChatDeployment,
    LivePersonalAccessTokenIdentityAndScope,
    CompleteExternalShareScopeAccess,
    ExactTargetOnly,
    ClusterCountCapacity,
    LocationCountCapacity,
    LifetimeJobAdmission,
}
