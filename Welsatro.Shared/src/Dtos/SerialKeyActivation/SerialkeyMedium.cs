/*
 * Describes one item bound to a serial key, with id and name pairs for media content, an exam or a
 * live session, plus key settings and insert audit fields. Every member is nullable, so absent
 * JSON fields read as null rather than failing deserialization.
 */
namespace Welsatro.Shared.Dtos.SerialKeyActivation
{
    public class SerialkeyMedium
    {
        public int? Id { get; set; }
        public int? SerialKeyId { get; set; }
        public int? EContentType { get; set; }
        public Guid? ContentId { get; set; }
        public int? Order { get; set; }
        public int? IsActive { get; set; }
        public int? KeyGenAsId { get; set; }
        public string? SerialKey { get; set; }
        public string? ContentName { get; set; }
        public string? KeyGenAsAllowedDevices { get; set; }
        public int? InsertUserId { get; set; }
        public DateTimeOffset? InsertDate { get; set; }
        public Guid? ExamId { get; set; }
        public string? ExamName { get; set; }
        public Guid? LiveSessionId { get; set; }
        public string? LiveSessionName { get; set; }
    }
}
