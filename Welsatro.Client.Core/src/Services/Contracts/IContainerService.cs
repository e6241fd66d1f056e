/*
 * Opens an encrypted container with a key and then checks, reads, creates and deletes files in it,
 * using plain file names without slashes. CloseAsync ends the session; by its own note it may
 * refuse while a file stream is still open, unless force is set. Files can be read either as a
 * plain stream, which may take a password, or as an extended stream whose length is known up
 * front. The properties expose metadata about the current content, such as its tenant, size, type,
 * and upload and transcoding state.
 */
using Welsatro.Shared.Dtos.Files;

namespace Welsatro.Client.Core.Services.Contracts;

public interface IContainerService
{
    #region Public properties
    bool Active { get; }
    #endregion

    #region Public Methods
    /// <summary>
    /// Opens the container file
    /// </summary>    
    Task<bool> Open(string containerFile, string key, bool readOnly = false);
    /// <summary>
    /// Checks if file exists in container file
    /// </summary>
    /// <param name="fileName">Only filenames are accepted (without /)</param>
    Task<bool> FileExistsAsync(string fileName);

    /// <summary>
    /// Opens a file in the container
    /// </summary>
    /// <param name="fileName">Only filenames are accepted (without /)</param>
    /// <remarks>return null is file does not exist else the file content stream</remarks>
    Task<Stream?> OpenFileAsync(string fileName, string key, string password = "");
    /// <summary>
    /// Gibt eine Stream des Files zurück, dabei muss noch nicht unbedingt die gesamte Datei im Speicher vorliegen.
    /// Hier sollen Streams benutzt werden bei welchen der Zugriff sehr effizient ist.
    /// Es muss dennoch die korrekte Länge des Streams vorab bekannt sein.
    /// </summary>  
    Task<Stream?> OpenFileExAsync(string fileName, string key);

    /// <summary>
    /// Erstellt eine neue Datei im Container und gibt einen Stream für den direkten Datenschreibzugriff zurück.
    /// </summary>  
    Task<Stream> CreateFileExAsync(string fileName);


    /// <summary>
    /// Deletes a file in the container
    /// </summary>
    /// <param name="fileName">Only filenames(without slashes,backslashes) are accepted '/'</param>     
    Task DeleteFileAsync(string fileName);

    /// <summary>
    /// Closes the container file
    /// </summary>
    /// <param name="force">if true the file is closed even when there is an open filestream.</param>
    Task CloseAsync(bool force = false);

    /// <summary>
    /// returns content of the encrypted stream based on filepath and filename
    /// </summary>    
    /// <param name="filePath">folder path of the desired zip file</param>    
    /// <param name="fileName">name of the desired file i.e  data.txt </param>
    Task<Stream> GetStreamAsync(string filePath, string fileName);

    /// <summary>
    /// Returns the file details as a FileDto, the same type the file picker hands back.
    /// </summary>
    Task<FileDto> GetFileDto();
    #endregion

    #region Public Properties

    Guid ContentId { get; }

    string ContentName { get; }
    string FileType { get; }
    string FileName { get; }

    /// <summary>
    /// A long, so sizes above the 2 GB limit of an int still fit.
    /// </summary>
    long FileSizeInBytes { get; }

    string Extension { get; }

    /// <summary>
    /// A double, so durations can hold fractions of a second.
    /// </summary>
    double DurationInSeconds { get; }

    string MimeType { get; }

    DateTimeOffset EncryptedAt { get; }

    Guid TenantId { get; }

    /// <summary>
    /// A short, so the value can go no higher than 32767.
    /// </summary>
    short Revision { get; }

    bool IsFileEncrypted { get; }

    bool IsFileUploaded { get; }

    /// <summary>
    /// Declared nullable, so callers must handle a null value.
    /// </summary>
    string? FileUploadUrl { get; }

    public bool IsFileTranscoded { get; }

    public bool IsTsFilesUploaded { get; }

    public bool IsM3u8FilesUploaded { get; }

    public bool IsKeyFilesUploaded { get; }

    public bool IsVodFileUploaded { get; }

    /// <summary>
    /// This is the only property with a setter, so callers can mark the content as created.
    /// </summary>
    public bool IsContentCreated { get; set; }

    public string? SelectedQuality { get; }

    /// <summary>
    /// Kept apart from FileName, so callers should not assume the two hold the same value.
    /// </summary>
    public string FileDtoFileName { get; }
    #endregion
}
