/*
 * Binds a Stripe price to an entitlement version, together with its currency, amount, billing
 * interval and trial length. Create normalizes and validates every field in one pass and returns
 * an active binding. Retire is the only later change: it records who retired the binding, when and
 * why, and bumps ConcurrencyVersion. Fields are read-only to outside code through private setters,
 * except the ID, creation time and creator.
 */
using System.Text.RegularExpressions;
using AlraLix.Domain.Authorization;

namespace AlraLix.Domain.Entities;

/// <summary>A Stripe Price and its checkout/lifecycle semantics, bound to one entitlement version.</summary>
public class StripePriceEntitlementBinding
{
    /// <summary>
    /// Key is a lowercase letter followed by 2 to 63 lowercase letters, digits or hyphens, 3 to 64
    /// characters in all: "pro-monthly" passes, while "Pro" and "ab" fail.
    /// </summary>
    private static readonly Regex KeyPattern = new(
        "^[a-z][a-z0-9-]{2,63}$",
        RegexOptions.Compiled | RegexOptions.CultureInvariant);

    public Guid Id { get; set; }
    public string Key { get; private set; } = string.Empty;
    public string StripePriceId { get; private set; } = string.Empty;
    public Guid EntitlementVersionId { get; private set; }
    public StripePriceBindingStatus Status { get; private set; }
    public string Currency { get; private set; } = string.Empty;
    public long UnitAmountMinor { get; private set; }
    public StripeRecurringInterval RecurringInterval { get; private set; }
    public int RecurringIntervalCount { get; private set; }
    public int TrialMonths { get; private set; }
    public DateTime CreatedAtUtc { get; set; }
    public DateTime UpdatedAtUtc { get; private set; }
    public Guid CreatedByUserId { get; set; }
    public Guid UpdatedByUserId { get; private set; }
    public DateTime? RetiredAtUtc { get; private set; }
    public Guid? RetiredByUserId { get; private set; }
    public string? RetirementReason { get; private set; }
    public long ConcurrencyVersion { get; private set; }

    public EntitlementVersion EntitlementVersion { get; set; } = null!;

    /// <summary>
    /// Private so outside code must use Create.
    /// </summary>
    private StripePriceEntitlementBinding()
    {
    }

    public static StripePriceEntitlementBinding Create(
        Guid id,
        string key,
        string stripePriceId,
        Guid entitlementVersionId,
        string currency,
        long unitAmountMinor,
        StripeRecurringInterval recurringInterval,
        int recurringIntervalCount,
        int trialMonths,
        Guid actorUserId,
        DateTime createdAtUtc)
    {
        // Null inputs become empty strings, which then fail the checks below instead of throwing
        // NullReferenceException.
        var normalizedKey = key?.Trim() ?? string.Empty;
        var normalizedPriceId = stripePriceId?.Trim() ?? string.Empty;
        // Currency is trimmed and lowercased, so " USD" is stored as "usd"; only its length of
        // three is checked, not a list of currencies.
        var normalizedCurrency = currency?.Trim().ToLowerInvariant() ?? string.Empty;
        // Every rule failure throws the same ArgumentException with no parameter name. Zero
        // amounts are allowed, interval counts must be at least one, and trials run from 0 to 36
        // months.
        if (id == Guid.Empty
            || entitlementVersionId == Guid.Empty
            || actorUserId == Guid.Empty
            || !KeyPattern.IsMatch(normalizedKey)
            || !normalizedPriceId.StartsWith("price_", StringComparison.Ordinal)
            || normalizedCurrency.Length != 3
            || unitAmountMinor < 0
            || !Enum.IsDefined(recurringInterval)
            || recurringIntervalCount <= 0
            || trialMonths is < 0 or > 36)
        {
            throw new ArgumentException("Stripe Price binding values are invalid.");
        }

        // UTC is checked only after the value rules pass.
        RequireUtc(createdAtUtc, nameof(createdAtUtc));
        return new StripePriceEntitlementBinding
        {
            Id = id,
            Key = normalizedKey,
            StripePriceId = normalizedPriceId,
            EntitlementVersionId = entitlementVersionId,
            Status = StripePriceBindingStatus.Active,
            Currency = normalizedCurrency,
            UnitAmountMinor = unitAmountMinor,
            RecurringInterval = recurringInterval,
            RecurringIntervalCount = recurringIntervalCount,
            TrialMonths = trialMonths,
            CreatedAtUtc = createdAtUtc,
            UpdatedAtUtc = createdAtUtc,
            CreatedByUserId = actorUserId,
            UpdatedByUserId = actorUserId,
        };
    }

    public void Retire(Guid actorUserId, DateTime retiredAtUtc, string reason)
    {
        // Checked first, so retiring an already retired binding reports that even when the other
        // arguments are also bad.
        if (Status == StripePriceBindingStatus.Retired)
            throw new InvalidOperationException("Stripe Price binding is already retired.");
        if (actorUserId == Guid.Empty || string.IsNullOrWhiteSpace(reason))
            throw new ArgumentException("Retirement actor and reason are required.");
        RequireUtc(retiredAtUtc, nameof(retiredAtUtc));

        Status = StripePriceBindingStatus.Retired;
        RetiredAtUtc = retiredAtUtc;
        RetiredByUserId = actorUserId;
        RetirementReason = reason.Trim();
        UpdatedAtUtc = retiredAtUtc;
        UpdatedByUserId = actorUserId;
        // The checked add throws OverflowException instead of wrapping.
        ConcurrencyVersion = checked(ConcurrencyVersion + 1);
    }

    /// <summary>
    /// Only the Kind flag is examined; Local or Unspecified values throw.
    /// </summary>
    private static void RequireUtc(DateTime value, string parameterName)
    {
        if (value.Kind != DateTimeKind.Utc)
            throw new ArgumentException("Timestamp must be UTC.", parameterName);
    }
}
