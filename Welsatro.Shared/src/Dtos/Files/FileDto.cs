/*
 * Tracks one local file through encryption and upload, using its path, its size and flags for each
 * stage and for errors. ContentId and Revision are set in a second phase. Name, extension, type
 * and formatted size are computed from FilePath and FileSizeInBytes on every read, so changing
 * either updates them. The constructors set different subsets of path, size and index.
 */
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Helpers;
using Welsatro.Shared.Resources;
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Welsatro.Shared.Dtos.Files
{
    [DtoResourceType(typeof(AppStrings))]
    public class FileDto
    {
        /// <summary>
        /// Starts true, so every new file is checked.
        /// </summary>
        public bool Checked { get; set; } = true;
        public FileDto()
        {
        }

        public FileDto(string filePath)
        {
            FilePath = filePath;
        }

        public FileDto(string filePath, long fileSizeInBytes)
        {
            FilePath = filePath;
            FileSizeInBytes = fileSizeInBytes;
        }
        public FileDto(int index, string filePath, long fileSizeInBytes)
        {
            Index = index;
            FilePath = filePath;
            FileSizeInBytes = fileSizeInBytes;
        }

        #region First Phase
        public FileInfo FileInfo { get; set; }
        /// <summary>
        /// Virtual, so derived classes can override how the index is stored.
        /// </summary>
        public virtual int Index { get; set; }
        public TimeSpan FileLength { get; set; }
        public long FileSizeInBytes { get; set; }
        public string FormattedFileSize
        {
            // Formatting is done by FileHelper.FormatFileSize on the current byte count.
            get { return FileHelper.FormatFileSize(FileSizeInBytes); }
        }
        public string FilePath { get; set; }
        public string FileName => Path.GetFileName(FilePath);
        public string FileNameWithoutExtension => Path.GetFileNameWithoutExtension(FilePath);
        /// <summary>
        /// Lower-cased, so ".MP4" comes back as ".mp4".
        /// </summary>
        public string Extension => Path.GetExtension(FilePath).ToLower();
        public string FileType
        {
            get
            {
                var format = Extension.ToLower();
                // For example, "clip.MP4" gives ".mp4" and then "video"; both ".zip" and ".html"
                // map to "html", and any other extension, or none, gives "unknown".
                switch (format)
                {
                    case ".mp4":
                        return "video";
                    case ".mp3":
                        return "audio";
                    case ".pdf":
                        return "pdf";
                    case ".zip":
                    case ".html":
                        return "html";
                    default:
                        return "unknown";
                }
            }
        }
        public bool IsEncrypting { get; set; }
        public bool Encrypted { get; set; }
        public bool IsUploading { get; set; }
        public bool Uploaded { get; set; }
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public string SuccessMessage { get; set; }
        #endregion

        #region Second Phase
        public Guid ContentId { get; set; }
        public Int16 Revision { get; set; }
        #endregion
    }
}
