/*
 * Filters a comment listing by content and tenant GUIDs, both optional.
 */
namespace Welsatro.Shared.Dtos.Content;
public class CommentListRequestDto
{
    public Guid? ContentId { get; set; }
    public Guid? TenantId { get; set; }
}
