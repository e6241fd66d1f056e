/*
 * Runs local EmbedIO web servers on ports picked at call time, and turns files from an
 * IContainerService into URIs or streams. Start hosts a GET handler that redirects the browser to
 * the configured server address and hands the request's path and query to
 * Routes.OpenUniversalLink. GetWebUri, GetVideoUri and GetAudioUri each start a separate server
 * around a module built for one file, running until the cancellation token fires. GetPdfUri,
 * GetPdfStream and GetHtmlUri instead open the container, copy one entry into memory and close it
 * again. Start and GetAudioUri report server failures to the injected exception handler.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using App;
using EmbedIO;
using EmbedIO.Actions;
using EmbedIO.WebApi;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core;
using Welsatro.Client.Core.Components;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Windows.Modules;
using Welsatro.Client.Windows.Services;
using System.Net.Http;

namespace Welsatro.Client.Windows.Services
{
    [SuppressMessage("Usage", "VSTHRD101:Avoid unsupported async delegates")]
    public partial class WindowsLocalHttpServer : ILocalHttpServer
    {
        /// <summary>
        /// Set through the AutoInject attribute; the default! initializers only silence nullable
        /// warnings until then.
        /// </summary>
        [AutoInject] private IExceptionHandler exceptionHandler = default!;
        [AutoInject] private IConfiguration configuration = default!;
        [AutoInject] private AbsoluteServerAddressProvider absoluteServerAddress = default!;

        /// <summary>
        /// Assigned by Start; vaultHttpServer is overwritten by each GetVideoUri and GetAudioUri
        /// call, so it holds only the most recent vault server.
        /// </summary>
        private WebServer localHttpServer;
        private WebServer vaultHttpServer;

        public int Start(CancellationToken cancellationToken)
        {
            // The port is returned to the caller, who needs it to build the address this server
            // listens on.
            int port = GetAvailableTcpPort();

            // Microsoft mode uses the platform HttpListener; the ActionModule answers only GET
            // requests under its base route.
            localHttpServer = new WebServer(options => options.WithUrlPrefix($"{ResourceStrings.GetString(27102)}{port}")
                                                  .WithMode(HttpListenerMode.Microsoft))
                                                  .WithModule(new ActionModule(ResourceStrings.GetString(26958), HttpVerbs.Get, async ctx =>
                                                  {
                                                      try
                                                      {
                                                          // The target ends with the current UI culture name,
                                                          // so a session running in en-US gets "en-US"
                                                          // appended after the resource path.
                                                          var redirectUri = $"{configuration.GetServerAddress()}{ResourceStrings.GetString(26834)}{CultureInfo.CurrentUICulture.Name}";

                                                          ctx.Redirect(redirectUri);

                                                          // The redirect is set first, so the browser response
                                                          // does not wait on the universal link handling.
                                                          Routes.OpenUniversalLink(ctx.Request.Url.PathAndQuery);
                                                      }
                                                      catch (Exception exc)
                                                      {
                                                          exceptionHandler.Handle(exc);
                                                      }
                                                  }));

            // HTTP errors are wrapped as HttpRequestException so the handler receives the status
            // code and request URL as extra data.
            localHttpServer.HandleHttpException(async (ctx, ex) =>
            {
                exceptionHandler.Handle(new HttpRequestException(ex.Message), extraData: new Dictionary<string, object?>()
                {
                    { ResourceStrings.GetString(27254), ex.StatusCode },
                    { ResourceStrings.GetString(27216), ctx.Request.Url }
                });
            });

            // The run task is discarded; the continuation only reports faults, and it is skipped
            // if the token is already cancelled when it would be scheduled.
            _ = localHttpServer.RunAsync(cancellationToken).ContinueWith(task =>
            {
                if (task.Exception is not null)
                {
                    exceptionHandler.Handle(task.Exception);
                }
            }, cancellationToken);

            return port;
        }

        public bool ShouldUseForSocialSignIn()
        {
            return true;
        }

        private int GetAvailableTcpPort()
        {
            // Port 0 asks the OS to pick any free loopback port, which is read back from
            // LocalEndpoint.
            var tcpListener = new TcpListener(IPAddress.Loopback, 0);

            try
            {
                tcpListener.Start();
                int port = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
                // Stopping releases the port so a web server can bind to it next.
                tcpListener.Stop();

                return port;
            }
            finally
            {
                tcpListener?.Dispose();
            }
        }

        public async Task<string> GetWebUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
        {
            var port = GetAvailableTcpPort();
            var url = string.Format(ResourceStrings.GetString(27275), port);

            // StartNew with an async lambda yields a Task<Task>; awaiting only the outer one
            // resumes as soon as the lambda first suspends, so the URL is returned while the
            // server keeps running.
            await Task.Factory.StartNew(async () =>
            {
                // The using disposes the server only after RunAsync ends, i.e. after cancellation
                // or failure.
                using var server = new WebServer(HttpListenerMode.EmbedIO, new string[] { url });

                server.WithModule(new LocalWebVaultModule(containerService, ResourceStrings.GetString(26808), filePath));

                await server.RunAsync(cancellationToken);
            });

            return url;
        }

        public async Task<string> GetPdfUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
        {
            // Open must run before reading, because the entry name passed next comes from
            // containerService.FileName.
            await containerService.Open(filePath, ResourceStrings.GetString(27620), false);
            var stream = await containerService.OpenFileAsync(containerService.FileName, ResourceStrings.GetString(27620), "");

            var copyStream = new MemoryStream();
            stream.CopyTo(copyStream);
            // Rewinding is not needed by ToArray, which copies the whole buffer regardless of
            // position.
            copyStream.Seek(0, SeekOrigin.Begin);

            // The entry is base64-encoded in full behind a prefix; three bytes 01 02 03 become
            // "AQID".
            var pdfUri = $"{ResourceStrings.GetString(27587)}{Convert.ToBase64String(copyStream.ToArray())}";

            stream.Close();

            await containerService.CloseAsync(false);

            return pdfUri;
        }

        public async Task<Stream> GetPdfStream(IContainerService containerService, string filePath, CancellationToken cancellationToken)
        {
            var isOpenFile = await containerService.Open(filePath, ResourceStrings.GetString(27449), false);
            var stream = await containerService.OpenFileAsync(containerService.FileName, ResourceStrings.GetString(27449), "");

            var copyStream = new MemoryStream();
            stream.CopyTo(copyStream);
            copyStream.Seek(0, SeekOrigin.Begin);
            stream.Close();

            await containerService.CloseAsync(false);

            // The copy stays readable after the source stream and container are closed; it is
            // positioned at 0 and the caller owns it.
            return copyStream;
        }

        public async Task<string> GetHtmlUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
        {
            var isOpenFile = await containerService.Open(filePath, ResourceStrings.GetString(27526), false);
            // Unlike the PDF methods, the entry name is a fixed resource string rather than
            // containerService.FileName.
            var stream = await containerService.OpenFileAsync(ResourceStrings.GetString(27245), ResourceStrings.GetString(27526), "");

            var copyStream = new MemoryStream();
            stream.CopyTo(copyStream);
            copyStream.Seek(0, SeekOrigin.Begin);

            var dataUri = $"{ResourceStrings.GetString(27259)}{Convert.ToBase64String(copyStream.ToArray())}";

            stream.Close();

            await containerService.CloseAsync(false);

            return dataUri;
        }

        public async Task<string> GetVideoUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
        {
            var vaultModule = new LocalVideoVaultModule(containerService, ResourceStrings.GetString(27568), filePath);
            // The vault is opened here, before the server starts, not inside the background
            // lambda.
            vaultModule.OpenVault();

            var url = $"{ResourceStrings.GetString(27558)}{GetAvailableTcpPort()}";

            await Task.Factory.StartNew(async () =>
            {
                using var server = vaultHttpServer = new WebServer(HttpListenerMode.EmbedIO, new string[] { url });
                // The same resource string is passed for all three CORS arguments.
                vaultHttpServer.WithCors(ResourceStrings.GetString(26961), ResourceStrings.GetString(26961), ResourceStrings.GetString(26961));
                vaultHttpServer.WithModule(vaultModule);

                await server.RunAsync(cancellationToken);
            });

            // The returned address adds a path suffix to the base URL the server listens on.
            return url + ResourceStrings.GetString(27570);
        }

        /// <summary>
        /// Returns only the port, not a URI; callers build the address themselves.
        /// </summary>
        public int GetAudioUri(IContainerService containerService, string filePath, CancellationToken cancellationToken)
        {
            var port = GetAvailableTcpPort();

            var vaultModule = new LocalVideoVaultModule(containerService, ResourceStrings.GetString(26963), filePath);

            vaultHttpServer = new WebServer(options => options.WithUrlPrefix($"{ResourceStrings.GetString(26973)}{port}")
                                      .WithMode(HttpListenerMode.Microsoft))
                                      .WithModule(vaultModule);

            vaultHttpServer.HandleHttpException(async (ctx, ex) =>
            {
                exceptionHandler.Handle(new HttpRequestException(ex.Message), extraData: new Dictionary<string, object?>()
                {
                    { ResourceStrings.GetString(27048), ex.StatusCode },
                    { ResourceStrings.GetString(27069), ctx.Request.Url }
                });
            });

            _ = vaultHttpServer.RunAsync(cancellationToken).ContinueWith(task =>
            {
                if (task.Exception is not null)
                {
                    exceptionHandler.Handle(task.Exception);
                }
            }, cancellationToken);

            return port;
        }
    }
}
