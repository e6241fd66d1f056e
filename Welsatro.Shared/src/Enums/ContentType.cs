/*
 * Content kinds numbered from 0: Video, Course and Story.
 */
namespace Welsatro.Shared.Enums;

public enum ContentType
{
    Video = 0,
    Course = 1,
    Story = 2
}
