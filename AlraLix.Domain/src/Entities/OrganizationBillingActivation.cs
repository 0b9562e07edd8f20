/*
 * Holds an organization's billing activation state and its source: Stripe, a manual enterprise
 * grant, grandfathering, or a pending subscription requirement. New rows come only from the two
 * factories. State changes go through ReconcileStripe, ActivateManualEnterprise or
 * RequireSubscription, which validate the move, stamp UpdatedAtUtc and bump ConcurrencyVersion.
 * Every timestamp passed in must carry DateTimeKind.Utc.
 */
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

/// <summary>The deliberate per-organization Stripe activation migration state.</summary>
public class OrganizationBillingActivation
{
    public Guid OrganizationId { get; set; }
    public OrganizationBillingActivationState State { get; private set; }
    public OrganizationBillingActivationSource Source { get; private set; }
    public string? Reason { get; private set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; private set; }
    public DateTime? ActivatedAtUtc { get; private set; }
    public DateTime? SuspendedAtUtc { get; private set; }
    /// <summary>
    /// Goes up by one on each transition; the checked add throws OverflowException rather than
    /// wrapping past long.MaxValue.
    /// </summary>
    public long ConcurrencyVersion { get; private set; }

    public Organization Organization { get; set; } = null!;

    /// <summary>
    /// Private so callers must go through the factories, which check their inputs.
    /// </summary>
    private OrganizationBillingActivation()
    {
    }

    /// <summary>
    /// Starts an organization waiting for a subscription, with no activation time.
    /// </summary>
    public static OrganizationBillingActivation CreatePending(
        Guid organizationId,
        DateTime createdAtUtc)
    {
        return Create(
            organizationId,
            OrganizationBillingActivationState.PendingSubscription,
            OrganizationBillingActivationSource.SubscriptionRequired,
            createdAtUtc);
    }

    /// <summary>
    /// Starts an organization as already active without Stripe, with ActivatedAtUtc set to the
    /// creation time.
    /// </summary>
    public static OrganizationBillingActivation CreateGrandfathered(
        Guid organizationId,
        DateTime createdAtUtc)
    {
        return Create(
            organizationId,
            OrganizationBillingActivationState.GrandfatheredActive,
            OrganizationBillingActivationSource.Grandfathered,
            createdAtUtc);
    }

    /// <summary>
    /// Applies a Stripe-driven state; Stripe can never grant grandfathered status and can never
    /// touch a manual enterprise organization.
    /// </summary>
    public void ReconcileStripe(
        OrganizationBillingActivationState target,
        DateTime changedAtUtc,
        string? reason = null)
    {
        RequireUtc(changedAtUtc, nameof(changedAtUtc));
        if (!Enum.IsDefined(target)
            || target == OrganizationBillingActivationState.GrandfatheredActive)
        {
            throw new ArgumentOutOfRangeException(nameof(target));
        }

        if (Source == OrganizationBillingActivationSource.ManualEnterprise)
        {
            throw new InvalidOperationException(
                "Stripe cannot change a manually managed enterprise organization.");
        }

        // Pending is only a starting state: once it has been left, Stripe cannot send the
        // organization back to it, though Pending to Pending is allowed.
        if (target == OrganizationBillingActivationState.PendingSubscription
            && State != OrganizationBillingActivationState.PendingSubscription)
        {
            throw new InvalidOperationException(
                "An activated organization cannot return to initial pending state.");
        }

        if (State == OrganizationBillingActivationState.GrandfatheredActive
            && target == OrganizationBillingActivationState.BillingSuspended)
        {
            throw new InvalidOperationException(
                "A grandfathered organization cannot be billing-suspended before it " +
                "adopts a subscription.");
        }

        State = target;
        // Any Stripe target except pending hands control to the Stripe subscription source.
        Source = target == OrganizationBillingActivationState.PendingSubscription
            ? OrganizationBillingActivationSource.SubscriptionRequired
            : OrganizationBillingActivationSource.StripeSubscription;
        Reason = string.IsNullOrWhiteSpace(reason) ? null : reason.Trim();
        UpdatedAtUtc = changedAtUtc;
        // Keeps the first activation time: Pending to Active at T1 sets T1, and a later Suspended
        // at T2 followed by Active at T3 still leaves T1.
        ActivatedAtUtc = target == OrganizationBillingActivationState.Active
            ? ActivatedAtUtc ?? changedAtUtc
            : ActivatedAtUtc;
        // Cleared on every non-suspended target, so SuspendedAtUtc reflects only the current
        // suspension.
        SuspendedAtUtc = target == OrganizationBillingActivationState.BillingSuspended
            ? changedAtUtc
            : null;
        ConcurrencyVersion = checked(ConcurrencyVersion + 1);
    }

    /// <summary>Internal management does not require a Stripe subscription or customer.</summary>
    public void ActivateManualEnterprise(DateTime changedAtUtc, string reason)
    {
        RequireUtc(changedAtUtc, nameof(changedAtUtc));
        if (string.IsNullOrWhiteSpace(reason))
        {
            throw new ArgumentException("A manual enterprise activation reason is required.",
                nameof(reason));
        }

        // There is no source or state check, so this can take over from any state, including
        // grandfathered or Stripe-managed, and it blocks later Stripe reconciliation.
        State = OrganizationBillingActivationState.Active;
        Source = OrganizationBillingActivationSource.ManualEnterprise;
        Reason = reason.Trim();
        UpdatedAtUtc = changedAtUtc;
        // Keeps an earlier activation time if one was set.
        ActivatedAtUtc ??= changedAtUtc;
        SuspendedAtUtc = null;
        ConcurrencyVersion = checked(ConcurrencyVersion + 1);
    }

    public void RequireSubscription(DateTime changedAtUtc, string reason)
    {
        RequireUtc(changedAtUtc, nameof(changedAtUtc));
        // This is the only way out of manual enterprise. The organization lands suspended and must
        // then be moved by ReconcileStripe, which rejects a return to PendingSubscription.
        if (Source != OrganizationBillingActivationSource.ManualEnterprise)
        {
            throw new InvalidOperationException(
                "Only a manually managed enterprise organization can be returned " +
                "to subscription-required billing.");
        }

        if (string.IsNullOrWhiteSpace(reason))
        {
            throw new ArgumentException(
                "A subscription-required transition reason is required.",
                nameof(reason));
        }

        State = OrganizationBillingActivationState.BillingSuspended;
        Source = OrganizationBillingActivationSource.SubscriptionRequired;
        Reason = reason.Trim();
        UpdatedAtUtc = changedAtUtc;
        SuspendedAtUtc = changedAtUtc;
        ConcurrencyVersion = checked(ConcurrencyVersion + 1);
    }

    /// <summary>
    /// Shared factory body; ConcurrencyVersion starts at its default of zero and Reason stays null.
    /// </summary>
    private static OrganizationBillingActivation Create(
        Guid organizationId,
        OrganizationBillingActivationState state,
        OrganizationBillingActivationSource source,
        DateTime createdAtUtc)
    {
        if (organizationId == Guid.Empty)
        {
            throw new ArgumentException("Organization ID is required.",
                nameof(organizationId));
        }

        RequireUtc(createdAtUtc, nameof(createdAtUtc));
        return new OrganizationBillingActivation
        {
            OrganizationId = organizationId,
            State = state,
            Source = source,
            CreatedAtUtc = createdAtUtc,
            UpdatedAtUtc = createdAtUtc,
            ActivatedAtUtc = state == OrganizationBillingActivationState.GrandfatheredActive
                ? createdAtUtc
                : null,
        };
    }

    /// <summary>
    /// Checks only the Kind flag, so a Local or Unspecified value throws even if its clock reading
    /// is UTC.
    /// </summary>
    private static void RequireUtc(DateTime value, string parameterName)
    {
        if (value.Kind != DateTimeKind.Utc)
            throw new ArgumentException("Timestamp must be UTC.", parameterName);
    }
}
