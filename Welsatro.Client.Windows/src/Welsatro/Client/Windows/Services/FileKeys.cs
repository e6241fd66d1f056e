namespace Welsatro.Client.Windows.Services;

/// <summary>
/// The names of the tags a content vault file carries about its content.
/// </summary>
public static class FileKeys
{
    public const string ContentId = nameof(ContentId);
    public const string ContentName = nameof(ContentName);
    public const string DeviceCode = nameof(DeviceCode);
    public const string DurationInSeconds = nameof(DurationInSeconds);
    public const string EncryptedAt = nameof(EncryptedAt);
    public const string Extension = nameof(Extension);
    public const string FileName = nameof(FileName);
    public const string FileSizeInBytes = nameof(FileSizeInBytes);
    public const string FileType = nameof(FileType);
    public const string FileUploadUrl = nameof(FileUploadUrl);
    public const string IsContentCreated = nameof(IsContentCreated);
    public const string IsFileEncrypted = nameof(IsFileEncrypted);
    public const string IsFileTranscoded = nameof(IsFileTranscoded);
    public const string IsFileUploaded = nameof(IsFileUploaded);
    public const string IsKeyFilesUploaded = nameof(IsKeyFilesUploaded);
    public const string IsM3u8FilesUploaded = nameof(IsM3u8FilesUploaded);
    public const string IsTsFilesUploaded = nameof(IsTsFilesUploaded);
    public const string IsVodFileUploaded = nameof(IsVodFileUploaded);
    public const string MediaType = nameof(MediaType);
    public const string MimeType = nameof(MimeType);
    public const string Revision = nameof(Revision);
    public const string SelectedQuality = nameof(SelectedQuality);
    public const string TenantId = nameof(TenantId);
}
