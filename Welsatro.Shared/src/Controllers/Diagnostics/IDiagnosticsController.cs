/*
 * Declares one POST action that runs diagnostics for a SignalR connection and a push subscription
 * device, returning a string.
 */
using Welsatro.Shared.Controllers.TemplateExam;

namespace Welsatro.Shared.Controllers.Diagnostics
{
    [Route("api/[controller]/[action]/")]
    public interface IDiagnosticsController : IAppController
    {
        /// <summary>
        /// The braces use query expansion, so both ids go in the query string rather than in path
        /// segments.
        /// </summary>
        [HttpPost("{?signalRConnectionId,pushNotificationSubscriptionDeviceId}")]
        Task<string> PerformDiagnostics(string signalRConnectionId, string pushNotificationSubscriptionDeviceId, CancellationToken cancellationToken);       
    }
}
