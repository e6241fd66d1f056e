/*
 * Declares one DELETE action, marked AuthorizedApi, that removes a profile image; its only
 * parameter is a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;

namespace Welsatro.Shared.Controllers;

[Route("api/[controller]/[action]/")]
[AuthorizedApi]
public interface IAttachmentController : IAppController
{
    #region Pages

    [HttpDelete]
    Task RemoveProfileImage(CancellationToken cancellationToken);

    #endregion
}
