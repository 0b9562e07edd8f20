/*
 * Represents an operational limit as either unlimited or a non-negative finite count, keeping the
 * two states distinct.
 */
using System;
using System.Text.Json.Serialization;

namespace AlraLix.Domain.Authorization;
// A finite value is a legitimate zero limit;  avoid a null placeholder that the evaluator must reinterpret.
public enum OperationalLimitValueKind
{
    Unlimited = 1,
    Finite = 2
}

public sealed record OperationalLimitValue
{
    [JsonConstructor]
    public OperationalLimitValue(OperationalLimitValueKind kind, long? finiteValue)
    {
        // Rejects an undefined kind such as the default 0, Finite with null or -3, and Unlimited
        // with any number, so FiniteValue is set exactly when Kind is Finite.
        if (!Enum.IsDefined(kind) ||
            kind == OperationalLimitValueKind.Finite && finiteValue is null or < 0 ||
            kind == OperationalLimitValueKind.Unlimited && finiteValue is not null)
        {
            throw new ArgumentException("The operational limit value is invalid.");
        }

        Kind = kind;
        FiniteValue = finiteValue;
    }

    public static OperationalLimitValue Unlimited { get; } = new(
        OperationalLimitValueKind.Unlimited, null);

    public OperationalLimitValueKind Kind { get; }

    public long? FiniteValue { get; }

    public static OperationalLimitValue Finite(long value)
    {
        // Throws early with a clearer error; the constructor would reject a negative value as
        // well.
        if (value < 0) throw new ArgumentOutOfRangeException(
            nameof(value), "Finite operational limits cannot be negative.");
        return new(OperationalLimitValueKind.Finite, value);
    }
}
