/*
 * Wraps an optional content GUID filter for listing content media.
 */
namespace Welsatro.Shared.Dtos.Content;

public class ContentMediaListRequestDto
{
	public EqualityFilter? Equalityfilter { get; set; }
}

public class EqualityFilter
{
	public Guid? ContentId { get; set; }
}
