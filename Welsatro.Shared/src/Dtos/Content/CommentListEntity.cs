/*
 * Describes one comment row in a list. Unlike the create request, its content and tenant ids are
 * strings rather than GUIDs, and InsertDate is the only non-nullable value.
 */
namespace Welsatro.Shared.Dtos.Content;
public class CommentListEntity
{
    public int? Id { get; set; }
    public string? CommentText { get; set; }
    public int? CommentLeft { get; set; }
	public int? CommentRight { get; set; }
	public int? TreeId { get; set; }
	public int? CommentLevel { get; set; }
	public string? ContentId { get; set; }
	public int? UserId { get; set; }
	public string? UserName { get; set; }
	public string? TenantId { get; set; }
	public DateTime InsertDate { get; set; }
    public DateTime? CommentTime { get; set; }
}
