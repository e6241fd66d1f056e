/*
 * Groups a content item's thumbnail, type and author with an optional video or course payload.
 */
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Content;
public class ContentDto
{
    public string Thumbnail { get; set; }
    public ContentType ContentType { get; set; }
    public AuthorDto Author { get; set; }
    public VideoDto? Video { get; set; }
    public CourseDto? Course { get; set; }
}
