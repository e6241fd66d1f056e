/*
 * A contract for a local HTTP server that turns files in an open container into URIs for web, PDF,
 * video and HTML viewing, or into a PDF stream.
 */
namespace Welsatro.Client.Core.Services.Contracts;

public interface ILocalHttpServer
{
    /// <summary>
    /// Returns an int, as GetAudioUri does, while the other URI methods return strings.
    /// </summary>
    int Start(CancellationToken cancellationToken);
    Task<string> GetWebUri(IContainerService containerService, string filePath, CancellationToken cancellationToken);
    Task<string> GetPdfUri(IContainerService containerService, string filePath, CancellationToken cancellationToken);
    Task<string> GetVideoUri(IContainerService containerService, string filePath, CancellationToken cancellationToken);
    Task<string> GetHtmlUri(IContainerService containerService, string filePath, CancellationToken cancellationToken);
    int GetAudioUri(IContainerService containerService, string filePath, CancellationToken cancellationToken);
    Task<Stream> GetPdfStream(IContainerService containerService, string filePath, CancellationToken cancellationToken);
}
