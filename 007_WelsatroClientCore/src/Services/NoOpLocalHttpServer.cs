/*
 * Meets the local HTTP server contract but starts nothing; Start returns -1.
 */
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Services;

public class NoOpLocalHttpServer : ILocalHttpServer
{
    public int Start(CancellationToken cancellationToken)
    {
        return -1;
    }
}
