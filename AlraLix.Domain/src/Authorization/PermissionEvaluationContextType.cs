/*
 * Kinds of target a permission evaluation can run against, from Organization down to individual
 * resources.
 */
namespace AlraLix.Domain.Authorization;

public enum PermissionEvaluationContextType
{
    Organization,
    Cluster,
    Location,
    Document,
    Bundle,
    Annotation,
    Job,
    PipelineScript,
    Report,
    ReportTemplate,
    Whiteboard,
    ExternalShareLink,
}
