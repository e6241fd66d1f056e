/*
 * Lowercase string names for file kinds, plus a separate value for kinds that match none of the
 * others.
 */
namespace Welsatro.Shared.Dtos
{
    public static class FileTypeNames
    {
        public const string Video = "video";
        public const string Audio = "audio";
        public const string Pdf = "pdf";
        public const string Html = "html";
        public const string Unknown = "unknown";
    }
}
