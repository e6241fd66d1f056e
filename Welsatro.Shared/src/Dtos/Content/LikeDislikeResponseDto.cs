/*
 * Returns like and dislike totals with a status, each possibly null.
 */
namespace Welsatro.Shared.Dtos.Content;
public class LikeDislikeResponseDto
{
	public int? Likes { get; set; }
	public int? Dislikes { get; set; }
	public int? Status { get; set; }
}
