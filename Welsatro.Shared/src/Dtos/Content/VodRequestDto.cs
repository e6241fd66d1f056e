/*
 * Identifies the content item for a Vod request by its GUID.
 */
namespace Welsatro.Shared.Dtos.Content;
public class VodRequestDto
{
	public Guid ContentId { get; set; }

}
