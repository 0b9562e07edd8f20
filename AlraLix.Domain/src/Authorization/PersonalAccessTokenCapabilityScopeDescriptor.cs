/*
 * Describes one capability a personal access token may be scoped to, with its allowed maximum
 * values, all validated in the constructor.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Authorization;

public sealed record PersonalAccessTokenCapabilityScopeDescriptor
{
    public PersonalAccessTokenCapabilityScopeDescriptor(
        string capabilityKey,
        IEnumerable<PermissionAssignmentValue> validMaximumValues)
    {
        // Null becomes empty, which the blank check below then rejects; other keys are stored
        // trimmed.
        CapabilityKey = capabilityKey?.Trim() ?? string.Empty;
        var validMaximumArray = validMaximumValues?.ToArray()
            ?? throw new ArgumentNullException(nameof(validMaximumValues));
        // Rejects a blank key, no values, None, undefined numbers or duplicates; for example
        // [Read, Read] has 1 distinct of 2 and throws.
        if (string.IsNullOrWhiteSpace(CapabilityKey) || validMaximumArray.Length == 0 ||
            validMaximumArray.Any(value => !Enum.IsDefined(value) || value == PermissionAssignmentValue.None) ||
            validMaximumArray.Distinct().Count() != validMaximumArray.Length)
        {
            throw new ArgumentException("PAT capability scope semantics are invalid.");
        }

        ValidMaximumValues = new ReadOnlyCollection<PermissionAssignmentValue>(validMaximumArray);
    }

    public string CapabilityKey { get; }
    public IReadOnlyList<PermissionAssignmentValue> ValidMaximumValues { get; }
}
