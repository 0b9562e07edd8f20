/*
 * Holds the capability keys the authorization code names; each value equals its member name
 * through nameof, so a rename changes the key wherever it is stored or compared. Annotation and
 * bundle rules point at LocationBundles, and PersonalAccessTokenScopeCatalog compares against
 * PersonalAccessTokensUse to drop it from token scopes.
 */
namespace AlraLix.Domain.Authorization;

/// <summary>
/// Stable, domain-language capability names. Each descriptor chooses the smallest
/// anchor that can model the operation; no transport path or storage layout is an
/// authorization method. Storage, admission, processing, script execution,
/// assistant deployment, personal-access-token, and external-link caps are
/// action ceilings. Reads that remain below a shared object remain scoped so the
/// future direct-share model can use many narrow resource-specific grants
/// instead of preserving Cluster reach by default.
/// </summary>
public static class PermissionCapabilities
{
    /// <summary>
    /// Organization-level keys for settings, branding, members, groups, permission management,
    /// audit, entitlements, usage and billing; settings and branding each split read and write into
    /// separate keys.
    /// </summary>
    public const string OrganizationView = nameof(OrganizationView);
    public const string OrganizationSettingsRead = nameof(OrganizationSettingsRead);
    public const string OrganizationSettingsWrite = nameof(OrganizationSettingsWrite);
    public const string OrganizationBrandingRead = nameof(OrganizationBrandingRead);
    public const string OrganizationBrandingWrite = nameof(OrganizationBrandingWrite);
    public const string OrganizationMemberRosterView = nameof(OrganizationMemberRosterView);
    public const string OrganizationMembersInvite = nameof(OrganizationMembersInvite);
    public const string OrganizationMembersRemove = nameof(OrganizationMembersRemove);
    public const string OrganizationGroupsView = nameof(OrganizationGroupsView);
    public const string OrganizationGroupsManage = nameof(OrganizationGroupsManage);
    public const string OrganizationGroupMembershipsManage = nameof(OrganizationGroupMembershipsManage);
    public const string ManageOrganizationPermissions = nameof(ManageOrganizationPermissions);
    public const string ManageResourcePermissions = nameof(ManageResourcePermissions);
    public const string DelegatePermissionManagement = nameof(DelegatePermissionManagement);
    public const string PermissionAuditLogView = nameof(PermissionAuditLogView);
    public const string OrganizationEntitlementsView = nameof(OrganizationEntitlementsView);
    public const string OrganizationUsageView = nameof(OrganizationUsageView);
    public const string OrganizationBillingView = nameof(OrganizationBillingView);
    public const string OrganizationPaymentMethodsManage = nameof(OrganizationPaymentMethodsManage);
    public const string OrganizationSubscriptionManage = nameof(OrganizationSubscriptionManage);

    /// <summary>
    /// Cluster lifecycle keys, one per operation: view, create, update, delete.
    /// </summary>
    public const string ClusterView = nameof(ClusterView);
    public const string ClusterCreate = nameof(ClusterCreate);
    public const string ClusterUpdate = nameof(ClusterUpdate);
    public const string ClusterDelete = nameof(ClusterDelete);

    /// <summary>
    /// Location lifecycle keys, parallel to the Cluster set.
    /// </summary>
    public const string LocationView = nameof(LocationView);
    public const string LocationCreate = nameof(LocationCreate);
    public const string LocationUpdate = nameof(LocationUpdate);
    public const string LocationDelete = nameof(LocationDelete);

    /// <summary>
    /// Document keys exist at Organization, Cluster and Location level, while bundles have only a
    /// Location-level key, the one AnnotationPermissionSemantics and BundlePermissionTerminology
    /// reference.
    /// </summary>
    public const string OrganizationDocuments = nameof(OrganizationDocuments);
    public const string ClusterDocuments = nameof(ClusterDocuments);
    public const string LocationDocuments = nameof(LocationDocuments);
    public const string LocationBundles = nameof(LocationBundles);

    /// <summary>
    /// Job keys separate viewing, enqueueing, managing and cancelling.
    /// </summary>
    public const string JobsView = nameof(JobsView);
    public const string JobsEnqueue = nameof(JobsEnqueue);
    public const string JobsManage = nameof(JobsManage);
    public const string JobsCancel = nameof(JobsCancel);

    /// <summary>
    /// Contact keys split read and write.
    /// </summary>
    public const string ContactsRead = nameof(ContactsRead);
    public const string ContactsWrite = nameof(ContactsWrite);

    /// <summary>
    /// Report keys split read and write, with a separate key for managing templates.
    /// </summary>
    public const string ReportsRead = nameof(ReportsRead);
    public const string ReportsWrite = nameof(ReportsWrite);
    public const string ReportTemplatesManage = nameof(ReportTemplatesManage);

    /// <summary>
    /// Whiteboard keys add a manage key beside read and write.
    /// </summary>
    public const string WhiteboardsRead = nameof(WhiteboardsRead);
    public const string WhiteboardsWrite = nameof(WhiteboardsWrite);
    public const string WhiteboardsManage = nameof(WhiteboardsManage);

    /// <summary>
    /// Pipeline script keys separate reading a script from executing it.
    /// </summary>
    public const string PipelineScriptsRead = nameof(PipelineScriptsRead);
    public const string PipelineScriptsExecute = nameof(PipelineScriptsExecute);

    /// <summary>
    /// Feature keys for chat, personal access tokens and share links; PersonalAccessTokensUse is
    /// filtered out of PersonalAccessTokenScopeCatalog, so no token scope can name it.
    /// </summary>
    public const string IntegratedChatUse = nameof(IntegratedChatUse);
    public const string PersonalAccessTokensUse = nameof(PersonalAccessTokensUse);
    public const string ExternalShareLinksCreate = nameof(ExternalShareLinksCreate);
    public const string ExternalShareLinksManage = nameof(ExternalShareLinksManage);
}
