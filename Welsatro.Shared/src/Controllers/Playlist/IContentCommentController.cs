/*
 * Declares content comment calls. One POST creates a comment and returns a create response. The
 * other POSTs list criteria and returns a paged result of comment entries.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Content;

namespace Welsatro.Shared.Controllers.Playlist;

[Route("api/[controller]/[action]")]
public interface IContentCommentController : IAppController
{
    [HttpPost]
    Task<CommentCreateResponseDto> Create(CommentCreateRequestDto commentCreateDto, CancellationToken cancellationToken = default);

    [HttpPost]
    Task<PagedResult<CommentListEntity>> GetContentComment(CommentListRequestDto commentListRequestDto, CancellationToken cancellationToken = default);

}
