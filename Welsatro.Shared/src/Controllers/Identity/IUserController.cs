using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Identity;

namespace Welsatro.Shared.Controllers.Identity;

[Route("api/[controller]/[action]/")]
[AuthorizedApi]
public interface IUserController : IAppController
{
    [HttpGet]
    Task<UserDto> GetCurrentUser(CancellationToken cancellationToken);

    [HttpGet]
    Task<List<UserSessionDto>> GetUserSessions(CancellationToken cancellationToken);

    [HttpPost]
    Task SignOut(CancellationToken cancellationToken);

    [HttpPost("{id}")]
    Task RevokeSession(Guid id, CancellationToken cancellationToken);

    [HttpPut]
    Task<UserDto> Update(EditUserDto userDto, CancellationToken cancellationToken);

    [HttpPost]
    Task ChangePassword(ChangePasswordRequestDto request, CancellationToken cancellationToken);

    [HttpPost]
    Task ChangeUserName(ChangeUserNameRequestDto request, CancellationToken cancellationToken);

    [HttpPost]
    Task SendChangeEmailToken(SendEmailTokenRequestDto request, CancellationToken cancellationToken);

    [HttpPost]
    Task ChangeEmail(ChangeEmailRequestDto request, CancellationToken cancellationToken);

    [HttpPost]
    Task SendChangePhoneNumberToken(SendPhoneTokenRequestDto request, CancellationToken cancellationToken);

    [HttpPost]
    Task ChangePhoneNumber(ChangePhoneNumberRequestDto request, CancellationToken cancellationToken);

    [HttpDelete]
    Task Delete(CancellationToken cancellationToken);

    [HttpPost]
    Task<TwoFactorAuthResponseDto> TwoFactorAuth(TwoFactorAuthRequestDto request, CancellationToken cancellationToken);

    [HttpPost]
    Task SendElevatedAccessToken(CancellationToken cancellationToken);

    [HttpPut]
    Task<SessionLocker> UpdateSessionForStart(Dictionary<string, object> pairs, CancellationToken cancellationToken);

    [HttpPut]
    Task<bool> UpdateSessionForStop(Dictionary<string, object> pairs, CancellationToken cancellationToken);
}
