/*
 * Wraps one encrypted vault that holds a media item's files along with per-file tags describing
 * it. Open and GetStreamAsync each build a new vault, read its root data, AES-decrypt that text
 * with a constant key to get the vault password, verify it and then assign it. Only after that do
 * the tag-backed properties and file operations work, because they dereference the vault with the
 * null-forgiving operator and throw while it is null. CloseAsync closes an active vault and clears
 * the field, and the finalizer closes one still left active. GetFileDto reads the JSON metadata
 * file through OpenFileExAsync.
 */
using callback.TordaDor;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Windows.Utils;
using Welsatro.Shared;
using Welsatro.Shared.Dtos.Files;
using System.IO;
using System.Text.Json;

namespace Welsatro.Client.Windows.Services
{
    public class WindowsContainer24Service : IContainerService
    {
        /// <summary>
        /// Shared by every member: null until Open or GetStreamAsync runs, and set back to null by
        /// CloseAsync only when the vault was active.
        /// </summary>
        CBVault? vault;

        /// <summary>
        /// The property pattern is true only when the vault exists and reports Active, and this is
        /// the one property that does not dereference the vault.
        /// </summary>
        public bool Active => vault is { Active: true };
        /// <summary>
        /// When the tag is missing, the empty default reaches Guid.Parse, which throws a
        /// FormatException.
        /// </summary>
        public Guid ContentId => Guid.Parse(vault!.GetFileTagAsString(FileKeys.ContentId, ""));
        public string ContentName => vault!.GetFileTagAsString(FileKeys.ContentName, "");
        public long MediaType => vault!.GetFileTagAsNumber(FileKeys.MediaType, 0);
        public string FileType => vault!.GetFileTagAsString(FileKeys.FileType, "");
        public string FileName => vault!.GetFileTagAsString(FileKeys.FileName, "");
        public long FileSizeInBytes => vault!.GetFileTagAsNumber(FileKeys.FileSizeInBytes, 0);
        public string Extension => vault!.GetFileTagAsString(FileKeys.Extension, "");
        public double DurationInSeconds => Convert.ToDouble(vault!.GetFileTagAsString(FileKeys.DurationInSeconds, ""));
        public string MimeType => vault!.GetFileTagAsString(FileKeys.MimeType, "");
        /// <summary>
        /// The tag holds Unix seconds, so a missing tag gives 0, which is the Unix epoch.
        /// </summary>
        public DateTimeOffset EncryptedAt => DateTimeOffset.FromUnixTimeSeconds(vault!.GetFileTagAsNumber(FileKeys.EncryptedAt, 0));
        public Guid TenantId => Guid.Parse(vault!.GetFileTagAsString(FileKeys.TenantId, ""));
        /// <summary>
        /// Convert.ToInt16 throws an OverflowException when the stored number is above 32767.
        /// </summary>
        public short Revision => Convert.ToInt16(vault!.GetFileTagAsNumber(FileKeys.Revision, 0));
        public bool IsFileEncrypted => vault!.GetFileTagAsBoolean(FileKeys.IsFileEncrypted, false);
        public bool IsFileUploaded => vault!.GetFileTagAsBoolean(FileKeys.IsFileUploaded, false);
        /// <summary>
        /// Checks that the tag exists first, so a missing upload URL yields an empty string and the
        /// read with a null default is never made.
        /// </summary>
        public string FileUploadUrl => vault!.FileTagExists(FileKeys.FileUploadUrl, default!, default!) ? vault!.GetFileTagAsString(FileKeys.FileUploadUrl, null) : "";
        public bool IsFileTranscoded => vault!.GetFileTagAsBoolean(FileKeys.IsFileTranscoded, false);
        public bool IsTsFilesUploaded => vault!.GetFileTagAsBoolean(FileKeys.IsTsFilesUploaded, false);
        public bool IsM3u8FilesUploaded => vault!.GetFileTagAsBoolean(FileKeys.IsM3u8FilesUploaded, false);
        public bool IsKeyFilesUploaded => vault!.GetFileTagAsBoolean(FileKeys.IsKeyFilesUploaded, false);
        public bool IsVodFileUploaded => vault!.GetFileTagAsBoolean(FileKeys.IsVodFileUploaded, false);
        public bool IsContentCreated
        {
            // A missing tag reads as false, and the setter creates or overwrites the tag.
            get => vault!.FileTagExists(FileKeys.IsContentCreated, default!, default!) ? 
                vault!.GetFileTagAsBoolean(FileKeys.IsContentCreated, default) : 
                false;
            set => vault!.SetFileTagAsBoolean(FileKeys.IsContentCreated, default, value);
        }
        
        /// <summary>
        /// Falls back to "1080" when no quality tag has been stored.
        /// </summary>
        public string SelectedQuality => vault!.FileTagExists(FileKeys.SelectedQuality, default!, default!) ? 
            vault!.GetFileTagAsString(FileKeys.SelectedQuality, default) : 
            "1080";
            
        /// <summary>
        /// Name of the JSON metadata entry inside the vault that GetFileDto checks for and reads.
        /// </summary>
        public string FileDtoFileName => "file.json";

        /// <summary>
        /// Returns true only when the key matches, the vault opens, the decrypted password passes
        /// CheckVaultPassword and the vault is then active. Any exception is swallowed and gives
        /// false. The method has no await, so it completes synchronously.
        /// </summary>
        public async Task<bool> Open(string filePath, string key, bool readOnly = false)
        {
            try
            {
                if (key != AppConstants.RuntimeLicense24)
                {
                    return false;
                }

                vault = new CBVault();

                vault!.RuntimeLicense = AppConstants.RuntimeLicense24;
                vault!.VaultFile = filePath;
                vault!.PathSeparator = '\\';
                vault!.UseAccessTime = false;
                vault!.ReadOnly = readOnly;
                vault!.VaultEncryption = 2;

                vault!.OpenVault(2, 0);

                var password = string.Empty;
                var data = string.Empty;

                // The root data holds the encrypted vault password as UTF-8 text; decrypting it
                // with EncryptionKey32 gives the password that is checked below.
                using (var stream = vault!.OpenRootData())
                {
                    var fileBytes = new byte[stream.Length];
                    stream.Read(fileBytes, 0, (int)stream.Length);

                    data = System.Text.Encoding.UTF8.GetString(fileBytes);
                    password = new BCCrypt().AESDecryption(data, AppConstants.EncryptionKey32, false);
                }

                // The password is assigned only after it passes the check, and Active is confirmed
                // before success is reported.
                if (vault!.CheckVaultPassword(password))
                {
                    vault!.VaultPassword = password;

                    if (vault!.Active)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Gated by EncryptionKey32, unlike OpenFileExAsync and Open, which compare against
        /// RuntimeLicense24. A mismatch returns an empty MemoryStream rather than null, so callers
        /// read zero bytes.
        /// </summary>
        public async Task<Stream?> OpenFileAsync(string fileName, string key, string password = "")
        {
            if (key != AppConstants.EncryptionKey32)
            {
                return new MemoryStream();                
            }

            return vault!.OpenFile(
                fileName,                
                2,
                true,
                false,
                password);
        }

        /// <summary>
        /// Uses the same empty-stream fallback as OpenFileAsync when the key does not match.
        /// GetFileDto calls it with the matching constant.
        /// </summary>
        public async Task<Stream?> OpenFileExAsync(string fileName, string key)
        {
            if (key != AppConstants.RuntimeLicense24)
            {
                return new MemoryStream();
            }

            return vault!.OpenFileEx(
                fileName,
                2,
                true,
                false,
                false,
                true,
                0,
                "",
                0,
                0,
                0);
        }

        /// <summary>
        /// Has no key check and passes different flag arguments to OpenFileEx than OpenFileExAsync
        /// does; it is the write-side counterpart for new entries.
        /// </summary>
        public async Task<Stream?> CreateFileExAsync(string fileName)
        {
            return vault!.OpenFileEx(
                fileName,
                0,
                false,
                true,
                true,
                true,
                0,
                "",
                0,
                0,
                0);
        }

        public Task<bool> FileExistsAsync(string fileName)
        {
            return Task.FromResult(vault!.FileExists(fileName));
        }

        /// <summary>
        /// Runs synchronously despite its name and returns the same tag value as FileName.
        /// </summary>
        public string GetFileNameAsync()
        {
            return vault!.GetFileTagAsString(FileKeys.FileName, "");
        }

        /// <summary>
        /// The fileName argument serves as the gate and must equal RuntimeLicense24, otherwise null
        /// is returned. The vault is then opened from filePath like in Open, but without setting
        /// ReadOnly or PathSeparator.
        /// </summary>
        public async Task<Stream?> GetStreamAsync(string filePath, string fileName)
        {
            if (fileName != AppConstants.RuntimeLicense24)
            {
                return null;
            }

            vault = new CBVault();

            vault!.UseAccessTime = false;
            vault!.RuntimeLicense = AppConstants.RuntimeLicense24;
            vault!.VaultFile = filePath;
            vault!.VaultEncryption = 2;
            var fileBytes = default(byte[]);
            var filestream = default(Stream);

            try
            {
                vault!.OpenVault(2, 0);
                {
                    var deviceCode = string.Empty;
                    var password = string.Empty;
                    var data = string.Empty;

                    using (var stream = vault!.OpenRootData())
                    {
                        fileBytes = new byte[stream.Length];
                        stream.Read(fileBytes, 0, (int)stream.Length);

                        data = System.Text.Encoding.UTF8.GetString(fileBytes);
                        password = new BCCrypt().AESDecryption(data, AppConstants.EncryptionKey32, false);

                        stream.Close();
                    }
                    if (vault!.CheckVaultPassword(password))
                    {
                        vault!.VaultPassword = password;

                        if (vault!.Active)
                        {

                            // The DeviceCode tag names the inner file to open. If the vault is not
                            // active, deviceCode stays empty and that empty name is passed to
                            // OpenFileEx.
                            deviceCode = vault!.GetFileTagAsString(FileKeys.DeviceCode, "");
                            var pinCode = vault!.GetFileTagAsString(FileKeys.DeviceCode, "");
                        }

                        // Unlike OpenFileExAsync, this call passes the vault password and sets the
                        // fifth flag to true.
                        filestream = vault!.OpenFileEx(
                            deviceCode,
                            2,
                            true,
                            false,
                            true,
                            true,
                            0,
                            password,
                            0,
                            0,
                            0);
                    }
                }
            }
            catch
            {
                // After a failure the vault is closed and disposed, and the method returns
                // whatever filestream holds, which is null unless OpenFileEx had already returned.
                vault!.CloseVault();
                vault!.Dispose();
            }

            return filestream;
        }

        /// <summary>
        /// Only an active vault is closed and cleared; an inactive instance stays assigned to the
        /// field.
        /// </summary>
        public async Task CloseAsync(bool force = false)
        {
            if (vault != null)
            {
                if (vault.Active == true)
                {
                    vault.CloseVault();
                    vault = null;
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no vault or it is not active.
        /// </summary>
        public async Task DeleteFileAsync(string fileName)
        {
            if (vault != null)
            {
                if (vault.Active == true)
                {
                    vault.DeleteFile(fileName);
                }
            }
        }

        /// <summary>
        /// Returns null unless the vault is active and file.json exists. Otherwise it deserializes
        /// the stream with default JsonSerializer options, which match property names
        /// case-sensitively, and the using statement disposes the stream.
        /// </summary>
        public async Task<FileDto?> GetFileDto()
        {
            if (Active == true && await FileExistsAsync(FileDtoFileName) == true)
            {
                using var stream = await OpenFileExAsync(FileDtoFileName, AppConstants.RuntimeLicense24);
                var fileDto = JsonSerializer.Deserialize<FileDto>(stream!);

                return fileDto;
            }

            return null;
        }

        /// <summary>
        /// Runs on garbage collection when CloseAsync was not called; it closes an active vault but
        /// does not clear the field.
        /// </summary>
        ~WindowsContainer24Service()
        {
            if (vault != null)
            {
                if (vault.Active == true)
                {
                    vault.CloseVault();
                }
            }
        }
    }
}
