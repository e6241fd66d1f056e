/*
 * Serves files from a container, reached through IContainerService, as an EmbedIO module that ends
 * the request pipeline. Each request path is URL-decoded and normalized, then checked against a
 * suffix that may be served only once per module instance. Otherwise the path is looked up in the
 * container and its bytes are copied to the response in 16384-byte chunks, with a content type
 * taken from a static extension table. OpenVault opens the container at ContainerPath through the
 * same service that later answers the existence checks and file opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using App;
using EmbedIO;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Windows.Modules
{
    // Custom Handler for routing dynamic files
    public class LocalVideoVaultModule : WebModuleBase
    {
        /// <summary>
        /// Container service that OpenVault opens and that OnRequestAsync queries for each request.
        /// </summary>
        private readonly IContainerService _containerService;

        /// <summary>
        /// Starts false and is set true by the first request whose normalized path ends with the
        /// gated suffix; nothing in this class resets it, so later matching requests get 403.
        /// </summary>
        private bool _hasAttemptedVideoLoad;

        /// <summary>
        /// Container location handed to the service by OpenVault; it may be null, since that is the
        /// constructor default.
        /// </summary>
        public string ContainerPath { get; }

        /// <summary>
        /// Also passed to the base class, which uses it as the module's route prefix.
        /// </summary>
        public string BasePath { get; }

        /// <summary>
        /// NormalizeAbsolutePath compares this against the second character of the decoded request
        /// path to find a leading drive prefix.
        /// </summary>
        private const char ContainerPathRootSeparator = ':'; // Comparing with "volume" separators on Unix-based systems is also desirable.

        private static readonly bool IsCaseInsensitive; // What if a file system is case sensitive but the OS isn't? :-|
        /// <summary>
        /// When true, NormalizeAbsolutePath upper-cases the whole path.
        /// </summary>
        private static readonly bool HasDriveLetters;
        /// <summary>
        /// Maps a file extension to a content type, matched without regard to case. Several
        /// extensions share a value. Adding a key that is already present makes the initializer
        /// throw, which fails the static constructor and so every use of this type.
        /// </summary>
        private static readonly IDictionary<string, string> KnownMimeTypes;

        /// <summary>
        /// basePath goes both to the base module and to BasePath; containerPath is only stored here
        /// and is used when OpenVault runs.
        /// </summary>
        public LocalVideoVaultModule(IContainerService containerService, string basePath = "/", string containerPath = null)
            : base(basePath)
        {
            ContainerPath = containerPath;
            _containerService = containerService;
            BasePath = basePath;
        }

        /// <summary>
        /// Sets the path-normalization flags and fills the extension table once, before the type is
        /// first used.
        /// </summary>
        static LocalVideoVaultModule()
        {
            // Windows is case insensitive, but I can't prove Welsatro rules out the possibility it's running on some Mono system where that is false
            IsCaseInsensitive = false;

            // Both flags are false, so NormalizeAbsolutePath leaves the letter case of paths as
            // received.
            HasDriveLetters = false;

            // It's fine to declare the contents of this dictionary "by hand".
            KnownMimeTypes = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) {
                            { ResourceStrings.GetString(25415), ResourceStrings.GetString(25410) },
                            { ResourceStrings.GetString(25427), ResourceStrings.GetString(25410) },
                            { ResourceStrings.GetString(25438), ResourceStrings.GetString(25527) },
                            { ResourceStrings.GetString(25092), ResourceStrings.GetString(25316) },
                            { ResourceStrings.GetString(25688), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(23440), ResourceStrings.GetString(23141) },
                            { ResourceStrings.GetString(18700), ResourceStrings.GetString(18699) },
                            { ResourceStrings.GetString(18924), ResourceStrings.GetString(18942) },
                            { ResourceStrings.GetString(18902), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(18636), ResourceStrings.GetString(18699) },
                            { ResourceStrings.GetString(18645), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(18599), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(18594), ResourceStrings.GetString(19209) },
                            { ResourceStrings.GetString(19447), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(19452), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(19451), ResourceStrings.GetString(19407) },
                            { ResourceStrings.GetString(19411), ResourceStrings.GetString(19422) },
                            { ResourceStrings.GetString(19375), ResourceStrings.GetString(19380) },
                            { ResourceStrings.GetString(19346), ResourceStrings.GetString(19353) },
                            { ResourceStrings.GetString(19048), ResourceStrings.GetString(19064) },
                            { ResourceStrings.GetString(19020), ResourceStrings.GetString(19064) },
                            { ResourceStrings.GetString(19110), ResourceStrings.GetString(19117) },
                            { ResourceStrings.GetString(19079), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(19084), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(19102), ResourceStrings.GetString(19209) },
                            { ResourceStrings.GetString(19813), ResourceStrings.GetString(19825) },
                            { ResourceStrings.GetString(19929), ResourceStrings.GetString(19883) },
                            { ResourceStrings.GetString(19899), ResourceStrings.GetString(19852) },
                            { ResourceStrings.GetString(19703), ResourceStrings.GetString(19648) },
                            { ResourceStrings.GetString(19679), ResourceStrings.GetString(19648) },
                            { ResourceStrings.GetString(19674), ResourceStrings.GetString(19622) },
                            { ResourceStrings.GetString(19596), ResourceStrings.GetString(19608) },
                            { ResourceStrings.GetString(16602), ResourceStrings.GetString(16545) },
                            { ResourceStrings.GetString(16565), ResourceStrings.GetString(16560) },
                            { ResourceStrings.GetString(17235), ResourceStrings.GetString(17246) },
                            { ResourceStrings.GetString(17187), ResourceStrings.GetString(17193) },
                            { ResourceStrings.GetString(17202), ResourceStrings.GetString(17193) },
                            { ResourceStrings.GetString(17404), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(17403), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(17350), ResourceStrings.GetString(22970) },
                            { ResourceStrings.GetString(17894), ResourceStrings.GetString(17903) },
                            { ResourceStrings.GetString(17870), ResourceStrings.GetString(17877) },
                            { ResourceStrings.GetString(17838), ResourceStrings.GetString(18699) },
                            { ResourceStrings.GetString(17847), ResourceStrings.GetString(17798) },
                            { ResourceStrings.GetString(17811), ResourceStrings.GetString(17798) },
                            { ResourceStrings.GetString(17506), ResourceStrings.GetString(17515) },
                            { ResourceStrings.GetString(17472), ResourceStrings.GetString(17903) },
                            { ResourceStrings.GetString(17487), ResourceStrings.GetString(18361) },
                            { ResourceStrings.GetString(18315), ResourceStrings.GetString(18037) },
                            { ResourceStrings.GetString(18015), ResourceStrings.GetString(17956) },
                            { ResourceStrings.GetString(17923), ResourceStrings.GetString(17934) },
                            { ResourceStrings.GetString(17937), ResourceStrings.GetString(17948) },
                            { ResourceStrings.GetString(18165), ResourceStrings.GetString(18160) },
                            { ResourceStrings.GetString(18114), ResourceStrings.GetString(19064) },
                            { ResourceStrings.GetString(18123), ResourceStrings.GetString(18134) },
                            { ResourceStrings.GetString(18092), ResourceStrings.GetString(18091) },
                            { ResourceStrings.GetString(18057), ResourceStrings.GetString(18068) },
                            { ResourceStrings.GetString(14694), ResourceStrings.GetString(18068) },
                            { ResourceStrings.GetString(14690), ResourceStrings.GetString(14697) },
                            { ResourceStrings.GetString(14706), ResourceStrings.GetString(19209) },
                            { ResourceStrings.GetString(14713), ResourceStrings.GetString(14663) },
                            { ResourceStrings.GetString(14672), ResourceStrings.GetString(14687) },
                            { ResourceStrings.GetString(14636), ResourceStrings.GetString(17934) },
                            { ResourceStrings.GetString(14635), ResourceStrings.GetString(14646) },
                            { ResourceStrings.GetString(14606), ResourceStrings.GetString(14613) },
                            { ResourceStrings.GetString(14821), ResourceStrings.GetString(17193) }
                        };
        }

        /// <summary>
        /// Tells EmbedIO that this module handles the request itself, so later modules in the
        /// pipeline are not tried after it.
        /// </summary>
        public override bool IsFinalHandler => true;

        /// <summary>
        /// Opens the container at ContainerPath, passing a resource string and false to the
        /// service.
        /// </summary>
        public async Task OpenVault()
        {
            await _containerService.Open(ContainerPath, ResourceStrings.GetString(14734), false);
        }

        /// <summary>
        /// Produces exactly one status per request: 403 for a repeated gated path, 200 with the
        /// file body, 500 if opening or copying throws, or 404 if the container has no such file.
        /// </summary>
        protected override async Task OnRequestAsync(IHttpContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            // AbsolutePath begins with '/', so Substring(1) drops it before decoding. For example,
            // "/a%20b" becomes "a b". A bare "/" becomes an empty string, which normalization then
            // prefixes.
            path = WebUtility.UrlDecode(path.Substring(1));
            // Matching, the existence check and the open all use the normalized form, so "X:foo"
            // and "foo" name the same container file.
            path = NormalizeAbsolutePath(path);

            // The suffix test ignores case, so a differently cased request still counts as the
            // single allowed load.
            if (path.EndsWith(ResourceStrings.GetString(14816), StringComparison.OrdinalIgnoreCase))
            {
                // This branch closes the output itself and returns early, because the shared close
                // at the end of the method is skipped.
                if (_hasAttemptedVideoLoad == true)
                {
                    context.Response.StatusCode = 403;
                    context.Response.StatusDescription = ResourceStrings.GetString(14831);
                    context.Response.OutputStream.Close();
                    return;
                }

                // The flag is set before the existence check, so a request for a missing file
                // still uses up the one allowed attempt.
                _hasAttemptedVideoLoad = true;
            }

            if (await _containerService.FileExistsAsync(path))
            {
                try
                {
                    // The using block disposes the stream even when copying throws and control
                    // passes to the 500 handler.
                    using (var fileStream = await _containerService.OpenFileAsync(path, ResourceStrings.GetString(14792), ""))
                    {
                        string mime;
                        // Path.GetExtension includes the dot and returns an empty string when
                        // there is no extension. Anything not in the table gets the fallback type.
                        context.Response.ContentType = KnownMimeTypes.TryGetValue(Path.GetExtension(path), out mime) ? mime : ResourceStrings.GetString(14775);

                        context.Response.StatusCode = 200;
                        // The length is set from the container stream before any bytes are
                        // written.
                        context.Response.ContentLength64 = fileStream.Length;
                        // Only streams longer than one buffer are sent chunked. A 16384-byte file
                        // is sent unchunked, while 16385 bytes turns chunking on.
                        context.Response.SendChunked = fileStream.Length > 16384;

                        // Stream the file to the response output
                        byte[] buffer = new byte[16384];
                        int bytesRead;
                        // Read returns 0 only at the end of the stream, and the last read may fill
                        // only part of the buffer.
                        while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // Writes only bytesRead bytes, so leftover bytes from an earlier,
                            // fuller read are never sent.
                            context.Response.OutputStream.Write(buffer, 0, bytesRead);
                        }

                        fileStream.Close();

                        // Pushes any buffered output before the output stream is closed at the end
                        // of the method.
                        context.Response.OutputStream.Flush();
                    }
                }
                catch (Exception e)
                {
                    // The exception message becomes the status description. Any bytes already
                    // written stay in the response.
                    context.Response.StatusCode = 500;
                    context.Response.StatusDescription = e.Message;
                }
            }
            else
            {
                // No body is written for a missing file; the response is closed just below.
                context.Response.StatusCode = 404;
            }

            // Every path except the early 403 return ends the response here, including the 500 and
            // 404 cases.
            context.Response.OutputStream.Close();
        }

        /// <summary>
        /// Returns the path with any two-character drive prefix removed and the root resource
        /// string added in front, then changes its case only if one of the static flags is set.
        /// </summary>
        private static string NormalizeAbsolutePath(string path)
        {
            // This method exists on the assumption Welsatro won't put files at a "volume" root path like X:/... or /
            // However, these *may* be accepted over the loopback interface and aren't an actual problem.
            // So we correct the supplied absolute path by pre-pending and/or removing root "drive" letters or volumes.
            string normalized = path;

            // Remove a leading drive letter and volume separator (like X:)
            if (path.Length > 2 && path[1] == ContainerPathRootSeparator)
                normalized = normalized.Remove(0, 2);

            // For example, "X:foo" has ':' at index 1 and a length of 5, so it becomes "foo" and
            // then gets this prefix. "X:" alone has a length of 2 and is left as is. A path
            // already starting with the prefix is not prefixed twice.
            if (!normalized.StartsWith(ResourceStrings.GetString(25046)))
                normalized = ResourceStrings.GetString(25046) + normalized;

            if (HasDriveLetters)
                normalized = normalized.ToUpper();

            if (IsCaseInsensitive)
                normalized = normalized.ToLower();

            // The result is what OnRequestAsync tests against the gated suffix and passes to the
            // container service.
            return normalized;
        }
    }
}
