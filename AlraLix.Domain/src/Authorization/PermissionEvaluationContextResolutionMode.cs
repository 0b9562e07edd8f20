namespace AlraLix.Domain.Authorization;

/// <summary>
/// Describes where an exact evaluation target may look for its parent and owning
/// Organization. Concrete target selectors belong to persistence/API resolvers;
/// keeping them out of domain descriptors prevents a generic route from promising
/// one route shape while actually supporting another.
/// </summary>
public enum PermissionEvaluationContextResolutionMode
{
    /// <summary>
    /// Where an evaluation target looks for its parent and owning organization.
    /// </summary>
    AssignmentScope,
    OrganizationOwnedResource,
    LocationOwnedResource,
    DocumentPathResource,
    JobOwningScope,
    ExternalShareScope,
}
