namespace Welsatro.Shared.Dtos.Content;

public class AuthorDto
{
}

public class VideoDto
{
}

public class CourseDto
{
}
