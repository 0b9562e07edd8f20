/*
 * Carries the new body text for an existing document comment.
 */
namespace AlraLix.Contracts.Spatial;

public class UpdateDocumentCommentRequest
{
    public string Body { get; set; } = string.Empty;
}
