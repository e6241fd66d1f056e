/*
 * Shows Windows Forms file and folder dialogs and turns what the user picks into FileDto objects
 * or a folder path. The single-file pickers return a FileDto whose path is empty on cancel. The
 * multi-file picker keeps only names whose extension is in AppConstants.AllowedMediaExtensions.
 * The folder picker lists files matching AppConstants.WelsatroFileFilter, optionally through
 * subfolders, caps them at MaxFiles and adds each file's size and FileInfo. The static filter is
 * the only shared state, and only the parameterless GetFileAsync uses it.
 */
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Welsatro.Shared.Dtos.Files;
using System.Windows.Forms;
using System.Windows.Threading;


namespace Welsatro.Client.Windows.Services;
public class WindowsFilePickerService : IFilePickerService
{
    /// <summary>
    /// Dialog filter text is built from description|pattern pairs, so the localized descriptions
    /// must not contain a pipe character or the pairs shift.
    /// </summary>
    private static readonly string filter = $"""
        {Strings.Welsatro_Welsatro_Client_WelsatroFiles} |*.riox;*.rios| {Strings.Welsatro_Welsatro_Client_AllFiles} |*.*
        """;
    /// <summary>
    /// On cancel it gives a FileDto with an empty FilePath, so callers test the path, not null.
    /// </summary>
    public async Task<FileDto> GetFileAsync()
    {
        var model = new FileDto();

        var initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        using OpenFileDialog dialog = new OpenFileDialog();
        dialog.Title = Strings.Welsatro_Welsatro_Client_WelsatroFilePicker;
        dialog.InitialDirectory = initialDirectory;
        dialog.Filter = filter;

        // This single line of code solves the problem with file pins getting lost
        // after opening a file dialog window
        await Task.Delay(1);

        // With single selection, FileName holds the one chosen path.
        dialog.Multiselect = false;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            model.FilePath = dialog.FileName;
            return model;
        }

        model.FilePath = "";
        return model;
    }

    public async Task<List<FileDto>> GetFilesAsync()
    {
        var result = new List<FileDto>();

        using OpenFileDialog dialog = new OpenFileDialog();

        dialog.Multiselect = true;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            var allowedExtensions = AppConstants.AllowedMediaExtensions;
            // The extension comparison uses string.Equals, which is ordinal and case-sensitive, so
            // "photo.JPG" is kept only if ".JPG" itself is in the allowed list.
            var dialogFiles = dialog.FileNames.Select(f => (f, Path.GetExtension(f))).Where(ffe => ffe.Item2 is not null && allowedExtensions.Any(ffe.Item2.Equals)).Select(f => f.f);
            foreach (var file in dialogFiles)
            {
                result.Add(new FileDto() { FilePath = file });
            }

            // This single line of code solves the problem with file pins getting lost
            // after opening a file dialog window
            await Task.Delay(1);

            // Cancelling skips the delay and returns the empty list.
            return result;
        }
        return result;
    }

    public async Task<List<FileDto>> GetFilesFromFolderAsync(bool Recursive = true, int MaxFiles = 999)
    {
        var files = new List<FileDto>();
        using var dialog = new FolderBrowserDialog();
        // The list is filled inside the dispatcher delegate and is returned only after awaiting
        // it, so callers see the complete list.
        await Dispatcher.CurrentDispatcher.InvokeAsync(() =>
        {
            var result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                // This single line of code solves the problem with file pins getting lost
                // after opening a file dialog window
                Task.Delay(1).Wait();

                var dialogFiles = new List<string>();
                if (Recursive)
                {
                    var filter = AppConstants.WelsatroFileFilter;
                    try
                    {
                        var di = Directory.GetFiles(dialog.SelectedPath, filter,
                             new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true, MatchType = MatchType.Win32, AttributesToSkip = 0 });
                        dialogFiles.AddRange(di);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine(Strings.TransferFilesFrom_Access_to_the_path_is_denied);
                    }

                }
                else
                {
                    var filter = AppConstants.WelsatroFileFilter;
                    try
                    {
                        var di = Directory.GetFiles(dialog.SelectedPath, filter,
                             SearchOption.TopDirectoryOnly);
                        dialogFiles.AddRange(di);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine(Strings.TransferFilesFrom_Access_to_the_path_is_denied);
                    }
                }

                // With the default 999 and 1500 matches, only the first 999 in enumeration order
                // are kept; zero or a negative value keeps none.
                dialogFiles = dialogFiles.Take(MaxFiles).ToList();
                foreach (var file in dialogFiles)
                {
                    var fileinfo = new FileInfo(file);
                    // FileInfo.Length is read here, so a file deleted after listing throws at this
                    // point.
                    files.Add(new FileDto() { FilePath = file, FileSizeInBytes = fileinfo.Length, FileInfo = fileinfo });

                }
            }
        });

        return files;
    }

    public async Task<string> GetFolderAsync()
    {
        using FolderBrowserDialog fbd = new FolderBrowserDialog();
        DialogResult result = fbd.ShowDialog();

        if (result == DialogResult.OK)
        {

            return fbd.SelectedPath;
        }
        else
        {
            // Cancelling gives an empty string rather than null.
            return string.Empty;
        }

    }

    /// <summary>
    /// The filter parameter hides the static field, so this overload uses only its own title and
    /// filter. Cancel gives an empty FilePath, and null is never returned.
    /// </summary>
    public async Task<FileDto?> GetFileAsync(string title = "Choose Welsatro File", string filter = "Welsatro Files (*.riox;*.rios)|*.riox;*.rios|All files (*.*)|*.*")
    {
        var model = new FileDto();

        var initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        using OpenFileDialog dialog = new OpenFileDialog();
        dialog.Title = title;
        dialog.InitialDirectory = initialDirectory;

        dialog.Filter = filter;

        // This single line of code solves the problem with file pins getting lost
        // after opening a file dialog window
        await Task.Delay(1);

        dialog.Multiselect = false;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            model.FilePath = dialog.FileName;
            return model;
        }

        model.FilePath = "";
        return model;
    }
}
