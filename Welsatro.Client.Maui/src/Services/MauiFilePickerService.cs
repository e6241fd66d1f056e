/*
 * Wraps the .NET MAUI file picker and the Community Toolkit folder picker behind the file picker
 * contract, turning picked paths into FileDto objects. Each pick method builds a table of allowed
 * types per platform (UTType identifiers on Apple platforms, MIME types on Android, dotted
 * extensions on WinUI) and passes it in PickOptions. GetFilesFromFolderAsync first calls
 * GetFolderAsync and then scans the chosen folder by extension. Failures return different things:
 * the single-file picks return null when an exception is caught, while the list methods return an
 * empty list.
 */
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.Storage;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.Files;

namespace Welsatro.Client.Maui.Services
{
    public class MauiFilePickerService : IFilePickerService
    {

        /// <summary>
        /// Picks one file from the fixed type table. If the user cancels, PickAsync yields null and
        /// the method returns a FileDto with FilePath unset. If an exception is caught, it returns
        /// null, so callers must handle both cases.
        /// </summary>
        public async Task<FileDto> GetFileAsync()
        {
            FileDto pickedFile = new FileDto();


            try
            {
                var customFileType =
                    new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                        { DevicePlatform.iOS, new[] { "public.data" } } ,
                        { DevicePlatform.Android, new[] {
                        "application/octet-stream",
                        "application/riopdf",
                        "application/riovod",
                        "application/riohtml",
                        "application/riomp3"} },
                        { DevicePlatform.WinUI, new[] { ".riopdf", ".riomp3", ".riovod", ".riohtml" } },
                        { DevicePlatform.Tizen, new[] { "*/*" } },
                        { DevicePlatform.macOS, new[] { "riopdf", "riomp3", "riovod", "riohtml" } },
                        { DevicePlatform.MacCatalyst, new[] { "riopdf", "riomp3", "riovod", "riohtml" } },
                    });

                PickOptions options = new()
                {
                    PickerTitle = "Please select a welsatro file",
                    FileTypes = customFileType,
                };

                var result = await FilePicker.Default.PickAsync(options);

                if (result is not null)
                {
                    pickedFile.FilePath = result.FullPath;
                    return pickedFile;
                }
                return pickedFile;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return null;
            }
        }


        public async Task<List<FileDto>> GetFilesAsync()
        {
            List<FileDto> pickedFiles = new List<FileDto>();

            try
            {
                // This table has its own entries and no MacCatalyst key, so it does not match the
                // single-file picker above.
                var customFileType =
                    new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                        { DevicePlatform.iOS, new[] { "public.my.riox.extension" } }, // UTType values
                        { DevicePlatform.Android, new[] { "application/mp4" } }, // MIME type
                        { DevicePlatform.WinUI, new[] { ".riovod", ".rioaod", ".riopdf", ".riohtml" }},
                        { DevicePlatform.Tizen, new[] { "*/*" } },
                        { DevicePlatform.macOS, new[] { "riovod", "rioaod", "riohtml", "riopdf" } }
                    });

                PickOptions options = new()
                {
                    PickerTitle = "Please select a welsatro file",
                    FileTypes = customFileType,
                };

                // A null result, an empty selection and a caught exception all end in an empty
                // list. An empty return therefore does not tell cancel apart from failure.
                var result = await FilePicker.Default.PickMultipleAsync(options);

                if (result is not null)
                {
                    foreach (var item in result)
                    {
                        pickedFiles.Add(new FileDto { FilePath = item.FullPath });
                    }

                    return pickedFiles;
                }
                return pickedFiles;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return pickedFiles;
            }
        }

        /// <summary>
        /// An empty folder path, from a cancel or a failed pick, returns an empty list before any
        /// scanning. Apart from awaiting the folder pick, the scan runs synchronously on the
        /// calling thread.
        /// </summary>
        public async Task<List<FileDto>> GetFilesFromFolderAsync(bool Recursive = true, int MaxFiles = 9999)
        {
            List<FileDto> files = new List<FileDto>();
            var folderPath = await GetFolderAsync();

            if (string.IsNullOrEmpty(folderPath))
            {
                return new List<FileDto>();
            }

            List<FileInfo> fileInfos = new List<FileInfo>();
            var directory = new DirectoryInfo(folderPath);
            // IgnoreInaccessible makes unreadable subfolders get skipped instead of throwing.
            // AttributesToSkip = 0 overrides the default, which skips hidden and system files, so
            // those files are included too.
            var searchOption = new EnumerationOptions { RecurseSubdirectories = Recursive, IgnoreInaccessible = true, MatchType = MatchType.Win32, AttributesToSkip = 0 };
            var extensions = new[] { "mp4", "pdf", "zip","mp3","ts", "m3u8",
                    "key", "keyinfo" };

            // Each extension triggers a separate full scan of the directory tree. fileInfos is
            // therefore grouped by extension in the order of this array, not in directory order.
            foreach (var ext in extensions)
            {
                fileInfos.AddRange(directory.GetFiles($"*.{ext}", searchOption));
            }

            // The MaxFiles cap is applied only after every scan finishes. For example, with
            // MaxFiles = 2 and files a.mp4, b.pdf and c.mp4, the result is a.mp4 and c.mp4,
            // because all mp4 matches come first.
            foreach (var fileInfo in fileInfos.Take(MaxFiles))
            {
                files.Add(new FileDto() { FilePath = fileInfo.FullName });
            }

            return files;
        }


        /// <summary>
        /// Returns the chosen folder's path on success and an empty string otherwise. Exceptions
        /// from the picker are not caught here.
        /// </summary>
        public async Task<string> GetFolderAsync()
        {
            var result = await FolderPicker.Default.PickAsync(CancellationToken.None);

            if (result.IsSuccessful)
            {
                return result.Folder.Path;
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Overload whose filter is reduced to a single extension. The two-step parse below depends
        /// on that.
        /// </summary>
        public async Task<FileDto> GetFileAsync(string title = "Please select a welsatro file", string filter = "")
        {
            FileDto pickedFile = new FileDto();

            try
            {
                Dictionary<DevicePlatform, IEnumerable<string>> types = new();
                // Example: "PDF files|*.pdf" splits on '|' to give "*.pdf", and splitting that on
                // '.' leaves "pdf". The default "" stays "", which selects the generic table.
                var filterParts = filter.Split('|');
                var extensionParts = filterParts[filterParts.Length - 1].Split('.');
                filter = extensionParts[extensionParts.Length - 1];

                // The comparison is exact and case-sensitive, so "*.PDF" or any other extension
                // falls through to the generic table.
                if (filter == "pdf")
                {
                    types = new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                        { DevicePlatform.iOS, new[] { "com.adobe.pdf" } } ,
                        { DevicePlatform.Android, new[] { "application/pdf" } },
                        { DevicePlatform.WinUI, new[] { ".pdf" } },
                        { DevicePlatform.Tizen, new[] { "application/pdf" } },
                        { DevicePlatform.MacCatalyst, new[] { "com.adobe.pdf" } },
                    };
                }
                else
                {
                    types = new Dictionary<DevicePlatform, IEnumerable<string>>
                    {
                        { DevicePlatform.iOS, new[] { "public.data" } } ,
                        { DevicePlatform.Android, new[] { "application/octet-stream", "application/mp4", "application/rios", "application/riox" } },
                        { DevicePlatform.WinUI, new[] { ".rios", ".riox" } },
                        { DevicePlatform.Tizen, new[] { "*/*" } },
                        { DevicePlatform.MacCatalyst, new[] { "rios", "riox", "pdf" } },
                    };
                }

                var customFileType =
                    new FilePickerFileType(types);

                PickOptions options = new()
                {
                    PickerTitle = title,
                    FileTypes = customFileType,
                };

                // Uses the same return rules as the parameterless overload: a FileDto with
                // FilePath unset on cancel, and null from the catch block.
                var result = await FilePicker.Default.PickAsync(options);

                if (result is not null)
                {
                    pickedFile.FilePath = result.FullPath;
                    return pickedFile;
                }
                return pickedFile;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                return null;
            }
        }
    }
}
