/*
 * Describes one like or dislike record; only ContentId, a string here, and EStatus can be null.
 */
namespace Welsatro.Shared.Dtos.Content;
public class LikeDislikeEntityDto
{
    public int Id { get; set; }
    public string? ContentId { get; set; }
    public int UserId { get; set; }
    public int? EStatus { get; set; }
    public int IsActive { get; set; }
    public int InsertUserId { get; set; }
    public DateTime InsertDate { get; set; }
}
