/*
 * Declares two POSTs that return paged activation details: one takes no arguments, the other is
 * scoped by an ActivationTenantDto. Neither takes a cancellation token.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;

namespace Welsatro.Shared.Controllers.Products;

[Route("api/[controller]/[action]")]
public interface IActivationController : IAppController
{
    [HttpPost]
    Task<PagedResult<ActivationDetail>> GetActivationsWithDetails();

    [HttpPost]
    Task<PagedResult<ActivationDetail>> GetActivationsWithDetailsForTenant(ActivationTenantDto activationTenantDto);
}
