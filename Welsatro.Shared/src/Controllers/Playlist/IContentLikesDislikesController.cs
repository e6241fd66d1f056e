/*
 * Declares two POST actions on content likes and dislikes: one returns counts and the other a list
 * response. Both take a request DTO in the body and an optional cancellation token.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.Content;

namespace Welsatro.Shared.Controllers.Playlist;

[Route("api/[controller]/[action]")]
public interface IContentLikesDislikesController: IAppController
{
    [HttpPost]
    Task<LikeDislikeResponseDto> CountOfUserLikesDisLikes(LikeDislikeRequestDto likeDislikeRequestDto, CancellationToken cancellationToken = default);

   [HttpPost]
   Task<LikeDislikeListResponseDto> List(LikeDislikeListRequestDto likeDislikeListRequestDto, CancellationToken cancellationToken = default);

}
