namespace Welsatro.Shared.Dtos.Content;

public class LikeDislikeListResponseDto
{
    public List<LikeDislikeEntityDto> Data { get; set; } = [];
}
