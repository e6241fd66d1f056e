/*
 * Declares two POST actions that activate a serial key and return the ActivationLogDto of that
 * activation. ActivateSerialKeyByTenant takes a SerialKeyActivationDtoWithTenantId, while
 * ActivateSerialKey takes a SerialKeyActivationDto and carries a default interface body, so
 * implementers need not declare it.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;

namespace Welsatro.Shared.Controllers.ContentSpace;

[Route("api/[controller]/[action]")]
public interface IActivationLogController : IAppController
{
    #region Pages

    /// <summary>
    /// Activates a serial key for the tenant given in the request.
    /// </summary>
    [HttpPost]
    Task<ActivationLogDto> ActivateSerialKeyByTenant(
        SerialKeyActivationDtoWithTenantId request, CancellationToken cancellationToken);

    #endregion
    /// <summary>
    /// Activates the serial key given in the request.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The ActivationLogDto of the activation.</returns>
    [HttpPost]
    public Task<ActivationLogDto> ActivateSerialKey(
        SerialKeyActivationDto request, CancellationToken cancellationToken)
    {
        return null;
    }
}
