/*
 * Meets the local HTTP server contract but starts nothing; Start returns -1 and no file gets a URI.
 */
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Services;

public class NoOpLocalHttpServer : ILocalHttpServer
{
    /// <summary>
    /// Returns at once without reading the token, so even an already-cancelled token yields -1 and
    /// no exception.
    /// </summary>
    public int Start(CancellationToken cancellationToken)
    {
        return -1;
    }

    /// <summary>
    /// Each Get member throws NotSupportedException whatever its arguments. These methods are not
    /// async, so the exception comes from the call itself, before the caller reaches any await.
    /// </summary>
    public Task<string> GetWebUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    public Task<string> GetPdfUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    public Task<string> GetVideoUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    public Task<string> GetHtmlUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    /// <summary>
    /// Unlike its neighbours, this returns an int rather than a Task, but it throws just the same.
    /// </summary>
    public int GetAudioUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    public Task<Stream> GetPdfStream(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
}
