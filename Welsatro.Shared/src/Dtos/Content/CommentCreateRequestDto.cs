/*
 * Holds the fields sent to create a comment; every property is nullable, so a caller may leave any
 * of them unset, including the content and tenant GUIDs.
 */
namespace Welsatro.Shared.Dtos.Content;
public class CommentCreateRequestDto
{
    public Guid? ContentId { get; set; }
    public Guid? TenantId { get; set; }
    public string? CommentText { get; set; }
    public int? CommentRight { get; set; }
    public int? CommentLeft { get; set; }
    public int? TreeId { get; set; }
    public int? CommentLevel { get; set; }
    public int? UserId { get; set; }
    public string? UserName { get; set; }
}
