/*
 * Stand-in for the folder picker of CommunityToolkit.Maui (not served here), written from its caller in
 * Welsatro.Client.Maui (Services/MauiFilePickerService.cs). There is no native folder dialog here, so
 * no folder is picked: the result is unsuccessful and carries the reason.
 */
namespace CommunityToolkit.Maui.Storage;

public interface IFolderPicker
{
    Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default);
}

public sealed class FolderPicker : IFolderPicker
{
    public static IFolderPicker Default { get; } = new FolderPicker();

    public Task<FolderPickerResult> PickAsync(CancellationToken cancellationToken = default) =>
        Task.FromResult(new FolderPickerResult(null, new NotSupportedException("No folder dialog is available here.")));
}

public record Folder(string Path, string Name);

public record FolderPickerResult(Folder? Folder, Exception? Exception)
{
    public bool IsSuccessful => Exception is null;
}
