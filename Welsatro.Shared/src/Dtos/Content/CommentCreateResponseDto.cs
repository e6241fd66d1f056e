/*
 * Returns the integer id of a created entity, or null if unset.
 */
namespace Welsatro.Shared.Dtos.Content;
public class CommentCreateResponseDto
{
    public int? EntityId { get; set; }
}
