/*
 * Serves files from a container opened through IContainerService, as an EmbedIO module that ends
 * the pipeline for its route. The constructor opens the container read-write before any request
 * arrives. For each request, OnRequestAsync maps the URL path to a container path through
 * ConvertPathIfGuessed, falls back to a default document for an empty path, and answers 404 for
 * '..' segments or missing files. Otherwise it streams the file with a content type looked up by
 * extension in mimeTypes, and answers 500 if opening or copying fails.
 */
using System.Net;

using App;

using EmbedIO;
using EmbedIO.Utilities;

using Microsoft.Extensions.Options;

using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Windows.Modules;

public class LocalWebVaultModule : WebModuleBase
{
    /// <summary>
    /// OnRequestAsync only ever takes the first entry, index.html, because its loop breaks after
    /// one assignment.
    /// </summary>
    private readonly string[] defaultDocs = [

        $"index.html", $"Index.html", $"index.htm", $"Index.htm"
        ];

    /// <summary>
    /// Compared with the second character of a path to detect a leading drive letter such as 'C:'.
    /// </summary>
    private const char volumeSeparator = ':';

    private                                     IContainerService containerService;
    /// <summary>
    /// Both flags are false and never reassigned, so ConvertPathIfGuessed never changes the case of
    /// a path.
    /// </summary>
    private static readonly bool                               isMacOS = false;
    private static readonly bool                               isWindowsOrLinux = false;
    /// <summary>
    /// Passed to IContainerService.Open; null when the caller omits it.
    /// </summary>
    private                  string                            containerPath;
    private                  string                            basePath;

    public string ContainerPath => containerPath;

    public string BasePath => basePath;

    /// <summary>
    /// basePath goes to WebModuleBase as the module's route and is also kept for BasePath; the
    /// container opens here, so an exception from Open propagates out of the constructor.
    /// </summary>
    public LocalWebVaultModule(IContainerService            containerService,
                               string                       basePath = "/",
                               string                       containerPath = null)
                             : base(basePath)
    {
        this.containerPath = containerPath;

        this.basePath = basePath;

        // The field is still unset at this point, so the injected service is always stored.
        if (this.containerService is null)
        {
            this.containerService = containerService;
        }

        this.containerService.Open(ContainerPath,
                                   key: ResourceStrings.GetString(14373),
                                   readOnly: false);
    }

    /// <summary>
    /// Being final, the module ends request handling, so every request it receives gets its answer
    /// here, including 404s.
    /// </summary>
    public override bool IsFinalHandler => true;

    protected override async Task OnRequestAsync(IHttpContext context)
    {
        string filename = context.Request.Url.AbsolutePath;

        // AbsolutePath begins with '/', which the slice drops before decoding; for example
        // '/css/site%20a.css' becomes 'css/site a.css' and then gets the resource prefix from
        // ConvertPathIfGuessed.
        filename = WebUtility.UrlDecode(filename[1..]);
        filename = ConvertPathIfGuessed(filename);

        // The chosen default document is not checked for existence until the test below.
        if (string.IsNullOrEmpty(filename) || filename == "/")
        {
            foreach (var defDoc in defaultDocs)
            {
                filename = defDoc;

                break;
            }
        }

        // The '..' test runs first, so the container is never queried for a path that climbs
        // upward; both failures give the same 404.
        bool fileExist = !HasParentSegment(filename)
                         && await containerService.FileExistsAsync(filename);

        if (!fileExist)
        {
            context.Response.StatusCode = 404;

            // Closing the stream ends the response with an empty body.
            context.Response.OutputStream.Close();

            return;
        }

        try
        {
            using var fileStream = await containerService.OpenFileAsync(filename, ResourceStrings.GetString(25042), "");

            var extension = Path.GetExtension(filename);

            // Path.GetExtension keeps the dot, e.g. '.css', and returns an empty string when there
            // is no extension; the lookup ignores case, and any unmatched extension is sent as
            // application/octet-stream.
            context.Response.ContentType = mimeTypes.TryGetValue(extension,
                                                                 out string contentType)
                                         ? contentType
                                         : "application/octet-stream";

            var buffer = new byte[16 * 1024];

            // The stream must report Length for the header; a file over 16,384 bytes is sent
            // chunked, e.g. a 20,000-byte file goes out in reads of 16,384 and 3,616 bytes.
            context.Response.ContentLength64 = fileStream.Length;
            context.Response.SendChunked = fileStream.Length > buffer.Length;
            context.Response.StatusCode = (int)HttpStatusCode.OK;

            int read;

            while ((read = fileStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                context.Response.OutputStream.Write(buffer, 0, read);
            }

            fileStream.Close();

            context.Response.OutputStream.Flush();
        }
        catch (Exception ex)
        {
            // Any exception from opening, measuring or copying the file lands here and reports 500
            // with the exception message as status text.
            context.Response.StatusCode = 500;
            context.Response.StatusDescription = ex.Message;
        }

        // Reached after both the success and the 500 paths, so each request that gets past the 404
        // check closes its output stream here.
        context.Response.OutputStream.Close();

        return;
    }

    /// <summary>
    /// Splits on both separators so 'a/../b' and 'a\..\b' match, while a name merely containing
    /// dots, like 'a..b', does not.
    /// </summary>
    private static bool HasParentSegment(string path)
    {
        return Array.Exists(path.Split('/', '\\'), segment => segment == "..");
    }

    /// <summary>
    /// Example: 'C:/index.html' loses 'C:' and becomes '/index.html', then gains the resource
    /// prefix; a bare 'C:' is kept because the length must exceed 2.
    /// </summary>
    private static string ConvertPathIfGuessed(string path)
    {
        string currentpath = path;

        // Cleaning the Drive-part if just guessed
        if (path.Length > 2 && path[1] == volumeSeparator)
        {
            currentpath = path.Remove(0, 2);
        }

        // The check stops a path that already carries the prefix from receiving it twice.
        if (!currentpath.StartsWith(ResourceStrings.GetString(14453)))
        {
            currentpath = ResourceStrings.GetString(14453) + currentpath;
        }

        if (isWindowsOrLinux)
        {
            currentpath = currentpath.ToUpper();
        }

        if (isMacOS)
        {
            currentpath = currentpath.ToLower();
        }

        return currentpath;
    }

    /// <summary>
    /// Maps extensions to response content types, matched case-insensitively; several extensions
    /// share one type, and a duplicate key would make the type's static initialisation throw.
    /// </summary>
    private static readonly IDictionary<string, string> mimeTypes = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
    {
        { ResourceStrings.GetString(14336), ResourceStrings.GetString(14351) },
        { ResourceStrings.GetString(14364), ResourceStrings.GetString(14351) },
        { ResourceStrings.GetString(14363), ResourceStrings.GetString(14566) },
        { ResourceStrings.GetString(14582), ResourceStrings.GetString(14589) },
        { ResourceStrings.GetString(14531), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(14497), ResourceStrings.GetString(14508) },
        { ResourceStrings.GetString(14520), ResourceStrings.GetString(14471) },
        { ResourceStrings.GetString(14488), ResourceStrings.GetString(15207) },
        { ResourceStrings.GetString(15214), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15221), ResourceStrings.GetString(14471) },
        { ResourceStrings.GetString(15216), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15231), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15226), ResourceStrings.GetString(15169) },
        { ResourceStrings.GetString(15192), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15143), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15138), ResourceStrings.GetString(15145) },
        { ResourceStrings.GetString(15165), ResourceStrings.GetString(15160) },
        { ResourceStrings.GetString(15106), ResourceStrings.GetString(15113) },
        { ResourceStrings.GetString(15328), ResourceStrings.GetString(15343) },
        { ResourceStrings.GetString(15358), ResourceStrings.GetString(15301) },
        { ResourceStrings.GetString(15311), ResourceStrings.GetString(15301) },
        { ResourceStrings.GetString(15317), ResourceStrings.GetString(15312) },
        { ResourceStrings.GetString(15271), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15266), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15273), ResourceStrings.GetString(15169) },
        { ResourceStrings.GetString(15284), ResourceStrings.GetString(15295) },
        { ResourceStrings.GetString(15263), ResourceStrings.GetString(15258) },
        { ResourceStrings.GetString(14958), ResourceStrings.GetString(14964) },
        { ResourceStrings.GetString(14923), ResourceStrings.GetString(14929) },
        { ResourceStrings.GetString(14938), ResourceStrings.GetString(14929) },
        { ResourceStrings.GetString(14881), ResourceStrings.GetString(14893) },
        { ResourceStrings.GetString(14852), ResourceStrings.GetString(14851) },
        { ResourceStrings.GetString(14871), ResourceStrings.GetString(14866) },
        { ResourceStrings.GetString(15078), ResourceStrings.GetString(15085) },
        { ResourceStrings.GetString(15101), ResourceStrings.GetString(15096) },
        { ResourceStrings.GetString(15053), ResourceStrings.GetString(15051) },
        { ResourceStrings.GetString(15068), ResourceStrings.GetString(15051) },
        { ResourceStrings.GetString(15067), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15014), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15021), ResourceStrings.GetString(14542) },
        { ResourceStrings.GetString(15016), ResourceStrings.GetString(15031) },
        { ResourceStrings.GetString(14979), ResourceStrings.GetString(14990) },
        { ResourceStrings.GetString(15006), ResourceStrings.GetString(14471) },
        { ResourceStrings.GetString(15717), ResourceStrings.GetString(15713) },
        { ResourceStrings.GetString(15730), ResourceStrings.GetString(15713) },
        { ResourceStrings.GetString(15742), ResourceStrings.GetString(15685) },
        { ResourceStrings.GetString(15695), ResourceStrings.GetString(15031) },
        { ResourceStrings.GetString(15690), ResourceStrings.GetString(15702) },
        { ResourceStrings.GetString(15648), ResourceStrings.GetString(15663) },
        { ResourceStrings.GetString(15618), ResourceStrings.GetString(15625) },
        { ResourceStrings.GetString(15860), ResourceStrings.GetString(15859) },
        { ResourceStrings.GetString(15866), ResourceStrings.GetString(15809) },
        { ResourceStrings.GetString(15838), ResourceStrings.GetString(15781) },
        { ResourceStrings.GetString(15799), ResourceStrings.GetString(15301) },
        { ResourceStrings.GetString(15804), ResourceStrings.GetString(15803) },
        { ResourceStrings.GetString(15761), ResourceStrings.GetString(15772) },
        { ResourceStrings.GetString(15474), ResourceStrings.GetString(15481) },
        { ResourceStrings.GetString(15435), ResourceStrings.GetString(15481) },
        { ResourceStrings.GetString(15447), ResourceStrings.GetString(15442) },
        { ResourceStrings.GetString(15399), ResourceStrings.GetString(15169) },
        { ResourceStrings.GetString(15394), ResourceStrings.GetString(15400) },
        { ResourceStrings.GetString(15365), ResourceStrings.GetString(15360) },
        { ResourceStrings.GetString(15377), ResourceStrings.GetString(15859) },
        { ResourceStrings.GetString(15388), ResourceStrings.GetString(15387) },
        { ResourceStrings.GetString(15603), ResourceStrings.GetString(15614) },
        { ResourceStrings.GetString(15566), ResourceStrings.GetString(15051) }
    };
}
