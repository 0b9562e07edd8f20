/*
 * Lists twelve evaluation context types, with how each permission check is resolved and which
 * hierarchy levels it resolves. AssignmentScope builds the entries for the three types that
 * permissions can be assigned at. Concrete builds the entries for resource types, which are never
 * assignment targets and always need an exact resource ID. Every entry resolves the organization.
 */
using System.Collections.ObjectModel;

namespace AlraLix.Domain.Authorization;

public sealed record PermissionEvaluationContextDescriptor(
    PermissionEvaluationContextType ContextType,
    PermissionEvaluationContextResolutionMode ResolutionMode,
    bool IsAssignmentTarget,
    bool RequiresExactResourceId,
    bool ResolvesOrganization,
    bool ResolvesCluster,
    bool ResolvesLocation,
    bool ResolvesDocumentPath);

public static class PermissionEvaluationContextCatalog
{
    /// <summary>
    /// Only Document resolves a document path. The four organization-owned types resolve neither
    /// cluster nor location.
    /// </summary>
    public static IReadOnlyList<PermissionEvaluationContextDescriptor> All { get; } = new ReadOnlyCollection<PermissionEvaluationContextDescriptor>([
        AssignmentScope(PermissionEvaluationContextType.Organization, false, false),
        AssignmentScope(PermissionEvaluationContextType.Cluster, true, false),
        AssignmentScope(PermissionEvaluationContextType.Location, true, true),
        Concrete(
            PermissionEvaluationContextType.Document,
            PermissionEvaluationContextResolutionMode.DocumentPathResource,
            cluster: true,
            location: true,
            documentPath: true),
        Concrete(
            PermissionEvaluationContextType.Bundle,
            PermissionEvaluationContextResolutionMode.LocationOwnedResource,
            cluster: true,
            location: true),
        Concrete(
            PermissionEvaluationContextType.Annotation,
            PermissionEvaluationContextResolutionMode.LocationOwnedResource,
            cluster: true,
            location: true),
        Concrete(
            PermissionEvaluationContextType.Job,
            PermissionEvaluationContextResolutionMode.JobOwningScope,
            cluster: true,
            location: true),
        Concrete(PermissionEvaluationContextType.PipelineScript, PermissionEvaluationContextResolutionMode.OrganizationOwnedResource),
        Concrete(PermissionEvaluationContextType.Report, PermissionEvaluationContextResolutionMode.OrganizationOwnedResource),
        Concrete(PermissionEvaluationContextType.ReportTemplate, PermissionEvaluationContextResolutionMode.OrganizationOwnedResource),
        Concrete(PermissionEvaluationContextType.Whiteboard, PermissionEvaluationContextResolutionMode.OrganizationOwnedResource),
        Concrete(
            PermissionEvaluationContextType.ExternalShareLink,
            PermissionEvaluationContextResolutionMode.ExternalShareScope,
            cluster: true,
            location: true)
    ]);

    /// <summary>
    /// Organization is the only assignment scope with RequiresExactResourceId false; cluster and
    /// location need the ID of a specific cluster or location.
    /// </summary>
    private static PermissionEvaluationContextDescriptor AssignmentScope(
        PermissionEvaluationContextType contextType,
        bool cluster,
        bool location)
        => new(
            contextType,
            PermissionEvaluationContextResolutionMode.AssignmentScope,
            IsAssignmentTarget: true,
            RequiresExactResourceId: contextType != PermissionEvaluationContextType.Organization,
            ResolvesOrganization: true,
            ResolvesCluster: cluster,
            ResolvesLocation: location,
            ResolvesDocumentPath: false);

    /// <summary>
    /// The optional flags default to false, so an entry built from only a type and a mode, like
    /// Report, resolves just the organization.
    /// </summary>
    private static PermissionEvaluationContextDescriptor Concrete(
        PermissionEvaluationContextType contextType,
        PermissionEvaluationContextResolutionMode resolutionMode,
        bool cluster = false,
        bool location = false,
        bool documentPath = false)
        => new(
            contextType,
            resolutionMode,
            IsAssignmentTarget: false,
            RequiresExactResourceId: true,
            ResolvesOrganization: true,
            ResolvesCluster: cluster,
            ResolvesLocation: location,
            ResolvesDocumentPath: documentPath);
}
