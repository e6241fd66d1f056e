/*
 * Filters like and dislike records by an optional content GUID.
 */
namespace Welsatro.Shared.Dtos.Content;
public class LikeDislikeListRequestDto
{
	public EqualityFilterDto? Equalityfilter { get; set; }
}
public class EqualityFilterDto
{
	public Guid? ContentId { get; set; }
}
