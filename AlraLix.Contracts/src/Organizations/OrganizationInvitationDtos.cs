/*
 * Invitation contracts covering the delivery progress, the lifecycle state, and the string error
 * codes returned when an invitation operation is refused.
 */
namespace AlraLix.Contracts.Organizations;

public enum OrganizationInvitationDeliveryState
{
    Queued = 0,
    Sending = 1,
    Sent = 2,
    Failed = 3,
}

/// <summary>
/// The codes are plain string constants, so clients match them by exact text and changing one
/// changes the wire value.
/// </summary>
public static class OrganizationInvitationErrorCodes
{
    public const string Unavailable = "invitation_unavailable";
    public const string AccountExists = "invitation_account_exists";
    public const string AcceptingUserInvalid = "invitation_accepting_user_invalid";
    public const string StaleVersion = "invitation_stale_version";
    public const string TerminalConflict = "invitation_terminal_conflict";
    public const string DeliveryNotRetryable = "invitation_delivery_not_retryable";
    public const string DuplicateActiveTarget = "invitation_duplicate_active_target";
    public const string GroupAuthorityChanged = "invitation_group_authority_changed";
    public const string TierCeilingChanged = "invitation_tier_ceiling_changed";
    /// <summary>
    /// This code starts with organization_ rather than invitation_, so a client that groups codes
    /// by prefix must handle it on its own.
    /// </summary>
    public const string CapacityExceeded = "organization_member_limit_exceeded";
}

public enum OrganizationInvitationLifecycleState
{
    Pending = 0,
    Accepted = 1,
    Revoked = 2,
    Expired = 3,
    Superseded = 4,
}
