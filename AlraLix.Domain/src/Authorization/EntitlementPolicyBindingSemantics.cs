using AlraLix.Domain.Enums;

namespace AlraLix.Domain.Authorization;

/// <summary>
/// Fixed rules for binding entitlement versions to organizations and for the default applied at
/// organization creation.
/// </summary>
public static class EntitlementPolicyBindingSemantics
{
    /// <summary>
    /// Every enforced Organization has exactly one current OrganizationEntitlement.
    /// This scope uses the existing Organization entity identifier; no parallel
    /// identifier or wider Subscription aggregate is introduced by this stage.
    /// </summary>
    public const int RequiredCurrentPinsPerEnforcedOrganization = 1;

    /// <summary>
    /// When the creation-default binding subfeature is exposed, the platform root
    /// has exactly one current default. Evaluator Enforced does not require this
    /// five-stage subfeature to be exposed as a complete product operation.
    /// </summary>
    public const int RequiredCreationDefaultsWhenPinWorkflowEnabled = 1;

    /// <summary>
    /// Entitlements are pinned to organizations only; users and groups never receive their own pin.
    /// </summary>
    public const bool AppliesToOrganizationOnly = true;
    public const bool AllowsUserOrGroupAssignment = false;
    /// <summary>
    /// A pin names one exact published version, not a range or the latest version.
    /// </summary>
    public const bool RequiresExactPublishedVersionPin = true;
    public const bool RequiresSingleCreationDefault = true;
    public const bool CreationDefaultMustBeRuntimeCompatible = true;
    public const bool CreationDefaultIsCapturedForNewOrganizations = true;

    /// <summary>
    /// Platform administration remains deliberately narrow until the neutral
    /// Platform Administration vocabulary is extracted. Stage 5 exposes no role
    /// or product operator allow-list and therefore no product-API write caller.
    /// Any future endpoint must still re-authorize before persistence and record
    /// actor, reason, old/new pin, and transition metadata atomically.
    /// </summary>
    public const AdminRole StandaloneMutationMinimumAdminRole = AdminRole.Full;
}
