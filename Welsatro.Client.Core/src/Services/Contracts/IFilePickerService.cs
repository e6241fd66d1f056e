/*
 * A contract for picker dialogs that return chosen files as FileDto objects, or a folder path as a
 * string. A single-file pick may return null, while multi-file picks return lists.
 */
using Welsatro.Shared.Dtos.Files;

namespace Welsatro.Client.Core.Services.Contracts;

public interface IFilePickerService
{
    /// <summary>
    /// Show a file picker dialog
    /// </summary>
    Task<FileDto?> GetFileAsync();

    /// <summary>
    /// Show a file picker dialog
    /// </summary>
    Task<List<FileDto>> GetFilesAsync();

    /// <summary>
    /// Show a folder picker dialog and return only the files from the selected folder
    /// </summary>
    Task<List<FileDto>> GetFilesFromFolderAsync(bool Recursive = true, int MaxFiles = 9999);

    /// <summary>
    /// Show a folder picker dialog
    /// </summary>
    Task<string> GetFolderAsync();

    /// <summary>
    /// Show a file picker dialog with the given title and filter
    /// </summary>
    Task<FileDto?> GetFileAsync(string title = "", string filter = "");
}
