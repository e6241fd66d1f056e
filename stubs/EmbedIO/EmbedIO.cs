// Stand-in for the EmbedIO NuGet package (not served here), written from the callers in
// Welsatro.Client.Windows (Services/WindowsLocalHttpServer.cs, Modules/LocalVideoVaultModule.cs,
// Modules/LocalWebVaultModule.cs) and Welsatro.Client.Maui (Services/MauiLocalHttpServer.cs).
// A WebServer over System.Net.HttpListener (both listener modes use it) that hands each request
// to the first module whose base route (and verb) matches, with optional CORS headers and an
// HTTP-exception callback. Wildcard hosts are narrowed to the loopback names.
using System.Net;

namespace EmbedIO
{
    public enum HttpListenerMode { EmbedIO, Microsoft }

    public enum HttpVerbs { Any, Delete, Get, Head, Options, Patch, Post, Put }

    public delegate Task RequestHandlerCallback(IHttpContext context);

    public delegate Task HttpExceptionHandlerCallback(IHttpContext context, IHttpException httpException);

    public interface IHttpRequest
    {
        Uri Url { get; }
        string HttpMethod { get; }
    }

    public interface IHttpResponse
    {
        int StatusCode { get; set; }
        string StatusDescription { get; set; }
        string? ContentType { get; set; }
        long ContentLength64 { get; set; }
        bool SendChunked { get; set; }
        Stream OutputStream { get; }
    }

    public interface IHttpContext
    {
        IHttpRequest Request { get; }
        IHttpResponse Response { get; }
        void Redirect(string location, int statusCode = (int)HttpStatusCode.Found);
    }

    public interface IHttpException
    {
        int StatusCode { get; }
        string? Message { get; }
    }

    public class HttpException(int statusCode, string? message = null) : Exception(message ?? $"HTTP {statusCode}"), IHttpException
    {
        public int StatusCode { get; } = statusCode;
    }

    public interface IWebModule
    {
        string BaseRoute { get; }
        bool IsFinalHandler { get; }
        bool Matches(IHttpContext context);
        Task HandleRequestAsync(IHttpContext context);
    }

    public abstract class WebModuleBase(string baseRoute) : IWebModule
    {
        public string BaseRoute { get; } = string.IsNullOrEmpty(baseRoute) ? "/" : baseRoute;

        public abstract bool IsFinalHandler { get; }

        /// <summary>True when the request path is the base route or lies under it.</summary>
        public virtual bool Matches(IHttpContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var route = BaseRoute.TrimEnd('/');
            return route.Length == 0 || path.Equals(route, StringComparison.OrdinalIgnoreCase)
                || path.StartsWith(route + "/", StringComparison.OrdinalIgnoreCase);
        }

        public Task HandleRequestAsync(IHttpContext context) => OnRequestAsync(context);

        protected abstract Task OnRequestAsync(IHttpContext context);
    }

    public sealed class WebServerOptions
    {
        public List<string> UrlPrefixes { get; } = new();
        public HttpListenerMode Mode { get; set; }

        public WebServerOptions WithUrlPrefix(string urlPrefix)
        {
            UrlPrefixes.Add(urlPrefix);
            return this;
        }

        public WebServerOptions WithMode(HttpListenerMode mode)
        {
            Mode = mode;
            return this;
        }
    }

    public class WebServer : IDisposable
    {
        private readonly HttpListener listener = new();
        private readonly List<IWebModule> modules = new();
        private HttpExceptionHandlerCallback? httpExceptionHandler;
        private (string Origins, string Headers, string Methods)? cors;
        private bool disposed;

        public WebServer(Func<WebServerOptions, WebServerOptions> configure)
        {
            var options = configure(new WebServerOptions());
            foreach (var prefix in options.UrlPrefixes)
                AddPrefix(prefix);
        }

        public WebServer(HttpListenerMode mode, params string[] urlPrefixes)
            : this(o => urlPrefixes.Aggregate(o.WithMode(mode), (options, prefix) => options.WithUrlPrefix(prefix)))
        {
        }

        private void AddPrefix(string prefix)
        {
            var uri = new Uri(prefix.Replace("://*", "://0.0.0.0").Replace("://+", "://0.0.0.0"));
            var hosts = uri.Host is "0.0.0.0" ? new[] { "127.0.0.1", "localhost" } : new[] { uri.Host };
            foreach (var host in hosts)
                listener.Prefixes.Add($"{uri.Scheme}://{host}:{uri.Port}{uri.AbsolutePath.TrimEnd('/')}/");
        }

        public WebServer WithModule(IWebModule module)
        {
            modules.Add(module);
            return this;
        }

        /// <summary>Adds the CORS headers to every response and answers preflight requests.</summary>
        public WebServer WithCors(string origins = "*", string headers = "*", string methods = "*")
        {
            cors = (origins, headers, methods);
            return this;
        }

        public WebServer HandleHttpException(HttpExceptionHandlerCallback handler)
        {
            httpExceptionHandler = handler;
            return this;
        }

        public async Task RunAsync(CancellationToken cancellationToken = default)
        {
            listener.Start();
            using var registration = cancellationToken.Register(() => listener.Stop());
            while (!cancellationToken.IsCancellationRequested && !disposed)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (cancellationToken.IsCancellationRequested || disposed)
                {
                    break;
                }
                _ = Task.Run(() => HandleContextAsync(new HttpContext(context)));
            }
        }

        private async Task HandleContextAsync(HttpContext context)
        {
            try
            {
                if (cors is var (origins, headers, methods))
                {
                    context.Inner.Response.AddHeader("Access-Control-Allow-Origin", origins);
                    context.Inner.Response.AddHeader("Access-Control-Allow-Headers", headers);
                    context.Inner.Response.AddHeader("Access-Control-Allow-Methods", methods);
                    if (context.Request.HttpMethod == "OPTIONS")
                        return;
                }

                var handled = false;
                foreach (var module in modules.Where(m => m.Matches(context)))
                {
                    await module.HandleRequestAsync(context);
                    handled = true;
                    if (module.IsFinalHandler) break;
                }
                if (!handled) throw new HttpException((int)HttpStatusCode.NotFound);
            }
            catch (Exception e)
            {
                var httpException = e as IHttpException ?? new HttpException((int)HttpStatusCode.InternalServerError, e.Message);
                try
                {
                    context.Response.StatusCode = httpException.StatusCode;
                    if (httpExceptionHandler is not null) await httpExceptionHandler(context, httpException);
                }
                catch (Exception)
                {
                    // the response has already started or the handler failed: nothing more to send
                }
            }
            finally
            {
                try { context.Inner.Response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            disposed = true;
            listener.Close();
        }
    }

    internal sealed class HttpContext(HttpListenerContext inner) : IHttpContext, IHttpRequest, IHttpResponse
    {
        private bool contentLengthSet;

        public HttpListenerContext Inner { get; } = inner;
        public IHttpRequest Request => this;
        public IHttpResponse Response => this;

        public Uri Url => Inner.Request.Url!;
        public string HttpMethod => Inner.Request.HttpMethod;

        public int StatusCode { get => Inner.Response.StatusCode; set => Inner.Response.StatusCode = value; }

        public string StatusDescription
        {
            get => Inner.Response.StatusDescription;
            set => Inner.Response.StatusDescription = new string(value.Select(c => c is < ' ' or > '~' ? ' ' : c).ToArray());
        }

        public string? ContentType { get => Inner.Response.ContentType; set => Inner.Response.ContentType = value; }

        public long ContentLength64
        {
            get => Inner.Response.ContentLength64;
            set { Inner.Response.ContentLength64 = value; contentLengthSet = true; }
        }

        /// <summary>A response whose length is known keeps its Content-Length and is not chunked.</summary>
        public bool SendChunked
        {
            get => Inner.Response.SendChunked;
            set { if (!contentLengthSet) Inner.Response.SendChunked = value; }
        }

        public Stream OutputStream => Inner.Response.OutputStream;

        public void Redirect(string location, int statusCode = (int)HttpStatusCode.Found)
        {
            Inner.Response.StatusCode = statusCode;
            Inner.Response.RedirectLocation = location;
        }
    }
}

namespace EmbedIO.Actions
{
    /// <summary>Runs a callback for requests under its base route with the given verb.</summary>
    public class ActionModule(string baseRoute, HttpVerbs verb, RequestHandlerCallback handler) : WebModuleBase(baseRoute)
    {
        public override bool IsFinalHandler => true;

        public override bool Matches(IHttpContext context) =>
            base.Matches(context) && (verb == HttpVerbs.Any || string.Equals(context.Request.HttpMethod, verb.ToString(), StringComparison.OrdinalIgnoreCase));

        protected override Task OnRequestAsync(IHttpContext context) => handler(context);
    }
}

// Namespaces the callers import without using a member of them.
namespace EmbedIO.Utilities { internal static class NamespaceMarker { } }

namespace EmbedIO.WebApi { internal static class NamespaceMarker { } }
