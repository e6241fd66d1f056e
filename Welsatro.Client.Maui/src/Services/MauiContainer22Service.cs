/*
 * Exposes one encrypted vault file as the app's content container. Open or GetStreamAsync builds a
 * Cbvault, opens it, recovers the vault password from the encrypted root data, checks it and
 * applies it. The metadata properties then read tags stored on the root path, and the file methods
 * open, create, check or delete entries in that same vault. Every member works on the shared
 * AppStorage field, so a successful Open or GetStreamAsync must come before any property or file
 * call; CloseAsync or the finalizer closes the vault.
 */
using System.Reflection;
using System.Text;
using System.Text.Json;
using callback.TordaDor;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.Files;
using Welsatro.Client.Maui.Utils;
using Welsatro.Shared;
using FileDto = Welsatro.Shared.Dtos.Files.FileDto;
using Cbvault = callback.TordaDor.CBVault;

namespace Welsatro.Client.Maui.Services;

public class MauiContainer22Service : IContainerService
{
    /// <summary>
    /// Root path of the vault; all metadata tags below live on this root entry, not on an inner
    /// file.
    /// </summary>
    private const string PathSeparator = "\\";

    /// <summary>
    /// Replaced by each Open and GetStreamAsync call and set to null by CloseAsync, after which the
    /// tag properties and FileExistsAsync throw because they dereference it.
    /// </summary>
    private Cbvault AppStorage = null!;

    /// <summary>
    /// False both when no vault is assigned and when it is closed. The tag properties below skip
    /// this check, read the tag on every access and convert in place: Guid.Parse throws on a
    /// non-GUID tag, Revision throws above 32767, DurationInSeconds parses text with the current
    /// culture, and EncryptedAt reads Unix seconds, so 90 gives 00:01:30 after the epoch.
    /// </summary>
    public bool Active => AppStorage is { Active: true };

    // ReSharper disable once HeapView.ClosureAllocation
    public Guid ContentId => Guid.Parse(AppStorage.GetFileTagAsString(PathSeparator, "content_id"));

    // ReSharper disable once HeapView.ClosureAllocation
    public string ContentName => AppStorage.GetFileTagAsString(PathSeparator, "content_name");

    // ReSharper disable once HeapView.ClosureAllocation
    public long MediaType => AppStorage.GetFileTagAsNumber(PathSeparator, "media_type");

    // ReSharper disable once HeapView.ClosureAllocation
    public string FileType => AppStorage.GetFileTagAsString(PathSeparator, "file_type");

    // ReSharper disable once HeapView.ClosureAllocation
    public string FileName => AppStorage.GetFileTagAsString(PathSeparator, "file_name");

    // ReSharper disable once HeapView.ClosureAllocation
    public long FileSizeInBytes => AppStorage.GetFileTagAsNumber(PathSeparator, "file_size_in_bytes");

    // ReSharper disable once HeapView.ClosureAllocation
    public string Extension => AppStorage.GetFileTagAsString(PathSeparator, "extension");

    // ReSharper disable once HeapView.ClosureAllocation
    public double DurationInSeconds => Convert.ToDouble(AppStorage.GetFileTagAsString(PathSeparator, "duration_in_seconds"));

    // ReSharper disable once HeapView.ClosureAllocation
    public string MimeType => AppStorage.GetFileTagAsString(PathSeparator, "mime_type");

    // ReSharper disable once HeapView.ClosureAllocation
    public DateTimeOffset EncryptedAt => DateTimeOffset.FromUnixTimeSeconds(AppStorage.GetFileTagAsNumber(PathSeparator, "encrypted_at"));

    // ReSharper disable once HeapView.ClosureAllocation
    public Guid TenantId => Guid.Parse(AppStorage.GetFileTagAsString(PathSeparator, "tenant_id"));

    // ReSharper disable once HeapView.ClosureAllocation
    public short Revision => Convert.ToInt16(AppStorage.GetFileTagAsNumber(PathSeparator, "revision"));

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsFileEncrypted => AppStorage.GetFileTagAsBoolean(PathSeparator, "is_file_encrypted");

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsFileUploaded => AppStorage.GetFileTagAsBoolean(PathSeparator, "is_file_uploaded");

    // ReSharper disable once HeapView.ClosureAllocation
    public string FileUploadUrl => AppStorage.FileTagExists(PathSeparator, 0, "file_upload_url") == false ? "" : AppStorage.GetFileTagAsString(PathSeparator, "file_upload_url");

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsFileTranscoded => AppStorage.GetFileTagAsBoolean(PathSeparator, "is_file_transcoded");

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsTsFilesUploaded => AppStorage.GetFileTagAsBoolean(PathSeparator, "is_ts_files_uploaded");

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsM3u8FilesUploaded => AppStorage.GetFileTagAsBoolean(PathSeparator, "is_m3u8_files_uploaded");

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsKeyFilesUploaded => AppStorage.GetFileTagAsBoolean(PathSeparator, "is_key_files_uploaded");

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsVodFileUploaded => AppStorage.GetFileTagAsBoolean(PathSeparator, "is_vod_file_uploaded");

    // ReSharper disable once HeapView.ClosureAllocation
    public bool IsContentCreated { get => AppStorage.FileTagExists(PathSeparator, 0, "is_content_created") == false
            ? false
            : AppStorage.GetFileTagAsBoolean(PathSeparator, "is_content_created");
        // The setter creates or overwrites the root tag. The getter returns false for a missing
        // tag instead of reading it, just as FileUploadUrl returns an empty string and
        // SelectedQuality returns 720p.
        set => AppStorage.SetFileTagAsBoolean(PathSeparator, "is_content_created", value);
    }

    public string SelectedQuality => AppStorage.FileTagExists(PathSeparator, 0, "selected_quality") == false ? "720p" : AppStorage.GetFileTagAsString(PathSeparator, "selected_quality");

    public string FileDtoFileName => "filedto.json";

    // ReSharper disable once HeapView.ClosureAllocation
    [Obfuscation(Feature = "msil encryption", Exclude = false)]
    public async Task<bool> Open(string filePath, string key, bool readOnly = false)
    {
        // A mismatched key returns false before any vault is created, so AppStorage keeps its
        // previous value.
        if (key != "26a7ebc8-b119-48d7-b7a4-3ccbee21cbb6")
        {
            return false;
        }

        try
        {
            // This new vault replaces AppStorage before it is opened, so a failed open still
            // leaves the service pointing at this instance. Its '\\' separator matches
            // PathSeparator.
            AppStorage = new Cbvault
            {
                RuntimeLicense = AppConstants.RuntimeLicense22,
                VaultFile = filePath,
                PathSeparator = '\\',
                UseAccessTime = false,
                ReadOnly = readOnly,
                VaultEncryption = 2
            };

            AppStorage.OpenVault(AppStorage.VaultEncryption, 0);

            // read confidential and standard metadata
            var vaultPassword = string.Empty;
            // Get the streams that allow us access to the vault's metadata collection
            using (var rootStreamIn = AppStorage.OpenRootData())
            {
                // The whole root data stream is read into one buffer sized from its Length and
                // decoded as UTF-8 text, giving the ciphertext of the vault password.
                var buffer = new byte[rootStreamIn.Length];
                rootStreamIn.Read(buffer, 0, (int)rootStreamIn.Length);
                var cipherText = Encoding.UTF8.GetString(buffer);
                var crypto = new BCCrypt();
                vaultPassword = crypto.AESDecryption(cipherText, "");
            }

            // The decrypted value is checked before it is assigned, so a wrong decryption leaves
            // the vault without a password and the method returns false.
            if (AppStorage.CheckVaultPassword(vaultPassword))
            {
                AppStorage.VaultPassword = vaultPassword;

                // ReSharper disable once HeapView.ClosureAllocation
                if (AppStorage.Active)
                {
                    return true;
                }
            }
        }
        catch (Exception)
        {
        }

        // Any exception from opening, reading or decrypting is swallowed and reported as false.
        // The method contains no await, so its task completes synchronously.
        return false;
    }

    // ReSharper disable once HeapView.ClosureAllocation
    [Obfuscation(Feature = "msil encryption", Exclude = false)]
    public async Task<Stream?> OpenFileAsync(string fileName, string key, string password = "")
    {
        if (key != "26a7ebc8-b119-48d7-b7a4-3ccbee21cbb6")
        {
            // A wrong key yields an empty stream rather than null, so callers read zero bytes
            // instead of seeing a missing entry.
            return new MemoryStream();
        }

        // Opens the entry in the current vault and passes the optional per-file password through.
        return AppStorage.OpenFile(fileName, 2, true, false, password);
    }

    // ReSharper disable once HeapView.ClosureAllocation
    [Obfuscation(Feature = "msil encryption", Exclude = false)]
    public async Task<Stream?> OpenFileExAsync(string fileName, string key)
    {
        if (key != "26a7ebc8-b119-48d7-b7a4-3ccbee21cbb6")
        {
            return new MemoryStream();
        }

        // Uses the same key gate as OpenFileAsync; GetFileDto reads its JSON entry through this
        // method.
        return AppStorage.OpenFileEx(fileName, 2, true, false, false, true, 0, "", 0, 0, 0);
    }

    // ReSharper disable once HeapView.ClosureAllocation
    [Obfuscation(Feature = "msil encryption", Exclude = false)]
    public async Task<Stream?> CreateFileExAsync(string fileName)
    {
        // Has no key check and opens the entry with a different mode and flag set than
        // OpenFileExAsync.
        return AppStorage.OpenFileEx(fileName, 0, false, true, true, true, 0, "", 0, 0, 0);
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public Task<bool> FileExistsAsync(string fileName)
    {
        return Task.FromResult(AppStorage.FileExists(fileName));
    }

    // ReSharper disable once HeapView.ClosureAllocation
    [Obfuscation(Feature = "msil encryption", Exclude = false)]
    public async Task<Stream?> GetStreamAsync(string filePath, string fileName)
    {
        // Here fileName is a fixed token, not an entry name; any other value returns null without
        // opening anything.
        if (fileName != "11e39055-d326-4ed7-87b2-35b801085fcc")
        {
            return null;
        }

        // ReSharper disable once HeapView.ClosureAllocation
        AppStorage = new Cbvault
        {
            RuntimeLicense = AppConstants.RuntimeLicense22,
            VaultFile = filePath,
            UseAccessTime = false,
            VaultEncryption = 2
        };

        // Stays null unless the password check passes, so every failed path returns null. The
        // vault above also replaces AppStorage but, unlike Open, leaves PathSeparator and ReadOnly
        // unset.
        TordaDorStream? oReturn = null;
        try
        {
            AppStorage.OpenVault(AppStorage.VaultEncryption, 0);

            var vaultPassword = string.Empty;
            var contentName = string.Empty;
            // Get the streams that allow us access to the vault's metadata collection
            using (var rootStreamIn = AppStorage.OpenRootData())
            {
                var buffer = new byte[rootStreamIn.Length];
                rootStreamIn.Read(buffer, 0, (int)rootStreamIn.Length);
                var cipherText = Encoding.UTF8.GetString(buffer);
                var crypto = new BCCrypt();
                vaultPassword = crypto.AESDecryption(cipherText, "");
                rootStreamIn.Close();
            }

            // 'Check Password to validate the correctness of the decryption
            if (AppStorage.CheckVaultPassword(vaultPassword))
            {
                AppStorage.VaultPassword = vaultPassword;

                if (AppStorage.Active)
                {
                    // The inner entry name comes from the filename tag, which is a different tag
                    // from the file_name tag read by FileName.
                    contentName = AppStorage.GetFileTagAsString("\\", "filename");
                    _ = AppStorage.GetFileTagAsString("\\", "mimetype");
                }

                // Opened with the recovered vault password. The stream reads from AppStorage, so
                // the vault must stay open while the stream is in use.
                oReturn = AppStorage.OpenFileEx(contentName, 2, true, false, true, true, 0, vaultPassword, 0, 0, 0);
            }
        }

        // ReSharper disable once HeapView.ClosureAllocation
        catch
        {
            // On any exception the vault is closed and disposed, and the method returns null.
            AppStorage.CloseVault();
            AppStorage.Dispose();
        }

        return oReturn;
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task CloseAsync(bool force = false)
    {
        // Only an open vault is closed. Clearing the field makes Active false afterwards.
        if (AppStorage != null && AppStorage.Active)
        {
            AppStorage.CloseVault();
            AppStorage = null!;
        }
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task DeleteFileAsync(string fileName)
    {
        if (AppStorage != null && AppStorage.Active)
        {
            AppStorage.DeleteFile(fileName);
        }
    }

    // ReSharper disable once HeapView.ClosureAllocation
    [Obfuscation(Feature = "msil encryption", Exclude = false)]
    public async Task<FileDto?> GetFileDto()
    {
        FileDto? fileDto = null;
        // Returns null when the vault is inactive or has no filedto.json entry.
        if (Active)
        {
            if (await FileExistsAsync(FileDtoFileName) == false)
            {
                return null;
            }
            
            // The stream is disposed after System.Text.Json reads the entire entry as one FileDto.
            using var stream = await OpenFileExAsync(FileDtoFileName, "26a7ebc8-b119-48d7-b7a4-3ccbee21cbb6");
            fileDto = JsonSerializer.Deserialize<FileDto>(stream!);
        }

        return fileDto;
    }

    /// <summary>
    /// If the service is collected while the vault is still open, this closes it on the finalizer
    /// thread.
    /// </summary>
    ~MauiContainer22Service()
    {
        if (AppStorage is { Active: true })
        {
            AppStorage.CloseVault();
        }
    }
}
