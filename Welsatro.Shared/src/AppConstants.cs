namespace Welsatro.Shared;

/// <summary>
/// Values shared by the clients. The licence keys hold none: the vault and viewer licences are not part of this code.
/// </summary>
public static class AppConstants
{
    public static readonly Guid TenantId = new("7c1e0a52-3d4b-4f3e-9a61-2b8f5c0d1e01");

    public static string DownloadsFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Welsatro", "Downloads");

    /// <summary>
    /// The document a viewer opens next; pages set it before they navigate.
    /// </summary>
    public static string? LocalFilePath { get; set; }

    public static string BucketName { get; set; } = "welsatro";

    public const string RuntimeLicense22 = "";
    public const string RuntimeLicense24 = "";
    public const string SFRuntimeLicense = "";
    public const string EncryptionKey32 = "";

    public const string CultureInfoPersistenceKey = "Culture";
    public const string SecureModeOffValue = "off";
    public const string AppColor = "#FFFFFF";
    public const string WelsatroFileFilter = "Welsatro files (*.wel)|*.wel";
    public static readonly string[] AllowedMediaExtensions = [".mp4", ".mp3", ".pdf", ".zip", ".html"];
}
