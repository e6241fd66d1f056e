/*
 * Declares media retrieval calls. Two POSTs return a VOD response for the same request type, one
 * of them meant for anonymous access. One returns a quiz as a string, and one lists media as a
 * string.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.Content;

namespace Welsatro.Shared.Controllers.Playlist
{
    [Route("api/[controller]/[action]")]
    public interface IContentMediaController : IAppController
    {
        [HttpPost]
        Task<VodResponseDto> RetrieveVod(VodRequestDto vodRequest, CancellationToken cancellationToken = default);
        
        [HttpPost]
        Task<VodResponseDto> RetrieveVodForAllowAnonymous(VodRequestDto vodRequest, CancellationToken cancellationToken = default);
        
        [HttpPost]
        Task<string> RetrieveQuiz(QuizRetrieveDto quizRetrieveDto, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Unlike the other three, List has no cancellation token parameter.
        /// </summary>
        [HttpPost]
        Task<string> List(ContentMediaListRequestDto contentMediaListRequestDto);
    }
}
