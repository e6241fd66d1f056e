/*
 * Declares the HTTP contract for device records. It creates a record from a WithinDevice and
 * updates one through a name-to-value dictionary. It can read the current device, read one device
 * by integer id, or read the current device with activation data.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;

namespace Welsatro.Shared.Controllers.DeviceDeatils
{
    [Route("/api/[controller]/[action]")]
    public interface IDeviceDetailsController : IAppController
    {
        [HttpPost]
        Task<WithinDevice> Create(WithinDevice device, CancellationToken cancellationToken);

        [HttpPut]
        Task<WithinDevice> UpdateDeviceDetails(Dictionary<string, object> device, CancellationToken cancellationToken);

        [HttpGet]
        Task<WithinDevice> GetDeviceDetails(CancellationToken cancellationToken);

        /// <summary>
        /// The id is the path segment after the action name, so a call looks like
        /// /api/&lt;controller&gt;/Get/5.
        /// </summary>
        [HttpGet("{id}")]
        Task<WithinDevice> Get(int id, CancellationToken cancellationToken);

        [HttpGet]
        Task<WithinDevice> GetDeviceDetailsWithActivation(CancellationToken cancellationToken);
    }
}
