/*
 * Starts small EmbedIO servers on loopback ports and turns vault files into something a viewer can
 * load. Each server method first picks a free port with GetAvailableTcpPort and then returns
 * either that port or a localhost URL. Start serves the /sign-in callback: it redirects to the
 * identity endpoint and then hands the request path to Routes.OpenUniversalLink on the main
 * thread. The PDF and HTML methods open the container, copy one file into memory, close the
 * container and return a data URI or the stream. The video and audio methods share the
 * browsePlayLocalHttpServer field, so each call replaces the previous server reference.
 */
using EmbedIO.Actions;
using Welsatro.Client.Core.Components;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Modules = Welsatro.Client.Windows.Modules;
using EmbedIO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Maui.ApplicationModel;
using Welsatro.Shared.Services;
using System.Threading; 

namespace Welsatro.Client.Maui.Services;

public class MauiLocalHttpServer : ILocalHttpServer
{
    [AutoInject] private IExceptionHandler exceptionHandler = default!;
    [AutoInject] private AbsoluteServerAddressProvider absoluteServerAddress = default!;
    private WebServer localHttpServer = default!;
    private WebServer browsePlayLocalHttpServer = default!;
    private const string ContainerKey = "26a7ebc8-b119-48d7-b7a4-3ccbee21cbb6"; // the key MauiContainer22Service opens and reads with
    public int Start(CancellationToken cancellationToken)
    {
        var port = GetAvailableTcpPort();
        // Windows uses the Microsoft listener mode and other platforms use EmbedIO's own listener.
        localHttpServer = new WebServer(o => o
            .WithUrlPrefix($"http://localhost:{port}")
            .WithMode(AppPlatform.IsWindows ? HttpListenerMode.Microsoft : HttpListenerMode.EmbedIO))
        .WithModule(new ActionModule("/sign-in", HttpVerbs.Get, async ctx =>
        {
            try
            {        
                // The relative part starts with a slash, so it replaces any path on the server
                // address; with culture en-US the target ends in
                // /api/Identity/SocialSignedIn?culture=en-US.
                var url = new Uri(absoluteServerAddress, "/api/Identity/SocialSignedIn?culture=" + System.Globalization.CultureInfo.CurrentUICulture.Name).ToString();
                ctx.Redirect(url);

                if (AppPlatform.IsIOS)
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {

                    });
                }

                async Task openUniversalLink(Task _)
                {
                    await MainThread.InvokeOnMainThreadAsync(async () => await Welsatro.Client.Core.Components.Routes.OpenUniversalLink(ctx.Request.Url.PathAndQuery, false, true));
                }
                // The delay is not awaited, so the handler is not held up by navigation; the
                // continuation passes the original /sign-in path and query to OpenUniversalLink on
                // the main thread.
                Task.Delay(1).ContinueWith(openUniversalLink);
            }
            catch (Exception e)
            {
                // Errors while building the URL or redirecting are logged, and the handler then
                // completes normally.
                exceptionHandler.Handle(e);
            }
        }));

        // HTTP errors raised by the server are reported with their status code and request URL
        // rather than thrown to the caller.
        localHttpServer.HandleHttpException(async (context, exception) =>
        {
            //To Log exceptions, you can use below code
            exceptionHandler.Handle(new HttpRequestException(exception.Message),
            extraData: new() { { "StatusCode", exception.StatusCode }, { "RequestUri", context.Request.Url } });
        });

        // RunAsync is not awaited, so Start returns the port at once; only a faulted run is
        // reported, and the continuation does not run if the token is cancelled first.
        localHttpServer.RunAsync(cancellationToken).ContinueWith(task =>
        {
            //To Log exceptions, you can use below code.
            if (task.Exception is not null)
            {
                exceptionHandler.Handle(task.Exception);
            }
        }, cancellationToken);

        return port;
    }

    /// <summary>
    /// Binding to port 0 makes the OS assign a free loopback port; the listener is stopped so the
    /// web server can bind that number next.
    /// </summary>
    private int GetAvailableTcpPort()
    {
        using var listener = new TcpListener(IPAddress.Loopback, port: 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        return port;
    }
  
    /// <summary>
    /// Every platform except Android uses the local server for social sign-in.
    /// </summary>
    public bool ShouldUseForSocialSignIn()
    {
        return AppPlatform.IsAndroid is false;
    }
    public async Task<string> GetWebUri(IContainerService containerService,  string filePath, CancellationToken cancellationToken)
    {
        var port = GetAvailableTcpPort();
        var localhostUrl = $"http://localhost:{port}";

        // StartNew with an async lambda completes when the lambda reaches its first await, so the
        // URL is returned while the server keeps running; the using block disposes the server only
        // after RunAsync ends.
        await Task.Factory.StartNew(async () =>
        {
            using (var webServer = new WebServer(EmbedIO.HttpListenerMode.EmbedIO, localhostUrl))
            {                
                webServer.WithModule(new Modules.LocalWebVaultModule(containerService, "/", filePath));
                await webServer.RunAsync(cancellationToken);
            }
        });

        return localhostUrl + "/index.html";
    }

    public async Task<string> GetPdfUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
    {

        //WebModule'da 1 dosyayı okumanın alternatifi olarak kullanıyoruz. Hidden layer'dan Open Stream kullanarak dosyayı okuyoruz. MemoryStream'e copy alıyoruz.
        //MemoryStream'den Syncfusion base64 string'e alıp PDF viewer'a basıyoruz.
        await containerService.Open(filePath, ContainerKey);

        var docName = containerService.FileName;

        // The file read is the one named by FileName after Open, so Open must come first.
        var fileStream = await containerService.OpenFileAsync(docName, ContainerKey);

        var memoryStream = new MemoryStream();

        fileStream.CopyTo(memoryStream);
        memoryStream.Seek(0, SeekOrigin.Begin);

        // The whole PDF is base64-encoded into the string, which is about four thirds of the file
        // size; a 3,000,000-byte file gives 4,000,000 characters plus the prefix.
        var documentPath = "data:application/pdf;base64," + Convert.ToBase64String(memoryStream.ToArray());
        fileStream.Close();

        // The bytes are already copied to memory, so the returned URI does not depend on the
        // container after it is closed.
        await containerService.CloseAsync(false);

        return documentPath;
    }

    public async Task<Stream> GetPdfStream(IContainerService containerService, string filePath, CancellationToken cancellationToken)
    {
        await containerService.Open(filePath, ContainerKey);

        var docName = containerService.FileName;

        var fileStream = await containerService.OpenFileAsync(docName, ContainerKey);

        var memoryStream = new MemoryStream();

        fileStream.CopyTo(memoryStream);
        // The stream is rewound because the caller reads the returned MemoryStream, which is still
        // open, from its start.
        memoryStream.Seek(0, SeekOrigin.Begin);

        fileStream.Close();

        await containerService.CloseAsync(false);

        return memoryStream;
    }

    public async Task<string> GetHtmlUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
    {
        await containerService.Open(filePath, ContainerKey);

        // The HTML entry file is always index.html, not the container's FileName as in the PDF
        // methods.
        var docName = "index.html";

        var fileStream = await containerService.OpenFileAsync(docName, ContainerKey);

        var memoryStream = new MemoryStream();

        fileStream.CopyTo(memoryStream);
        memoryStream.Seek(0, SeekOrigin.Begin);

        var documentPath = "data:text/html;base64," + Convert.ToBase64String(memoryStream.ToArray());
        fileStream.Close();

        await containerService.CloseAsync(false);

        return documentPath;
    }

    public async Task<string> GetVideoUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
    {
        var module = new Modules.LocalVideoVaultModule(containerService, "/", filePath);
        module.OpenVault();

        var port = GetAvailableTcpPort();
        var url = $"http://localhost:{port}";
        // WithCors lets a player page from another origin fetch the HLS playlist and its segments
        // from this port.
        browsePlayLocalHttpServer = new WebServer(HttpListenerMode.EmbedIO, url).WithCors().WithModule(module);

        _ = Task.Run(() => browsePlayLocalHttpServer.RunAsync(cancellationToken));

        // The two-second wait gives the background RunAsync time to start listening before the
        // index.m3u8 URL is returned.
        await Task.Delay(2000);

        return url + "/index.m3u8";
    }

    /// <summary>
    /// Unlike GetVideoUri, this returns only the port, uses the Microsoft listener mode without
    /// CORS and does not wait; errors are reported the same way as in Start.
    /// </summary>
    public int GetAudioUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
    {
        var port = GetAvailableTcpPort();
        var module = new Modules.LocalVideoVaultModule(containerService, "/", filePath);
        browsePlayLocalHttpServer = new WebServer(o => o
            .WithUrlPrefix($"http://localhost:{port}")
            .WithMode(HttpListenerMode.Microsoft))
        .WithModule(module);

        browsePlayLocalHttpServer.HandleHttpException(async (context, exception) =>
        {
            exceptionHandler.Handle(new HttpRequestException(exception.Message),
            extraData: new() { { "StatusCode", exception.StatusCode }, { "RequestUri", context.Request.Url } });
        });

        browsePlayLocalHttpServer.RunAsync(cancellationToken).ContinueWith(task =>
        {
            if (task.Exception is not null)
            {
                exceptionHandler.Handle(task.Exception);
            }
        }, cancellationToken);

        return port;
    }
}
