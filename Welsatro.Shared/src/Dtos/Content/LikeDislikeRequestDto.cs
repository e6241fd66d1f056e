/*
 * Sends an EStatus value for one content item; both values are optional.
 */
namespace Welsatro.Shared.Dtos.Content;
public class LikeDislikeRequestDto
{
	public Guid? ContentId { get; set; }
	public int? EStatus { get; set; }
}
