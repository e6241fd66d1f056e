/*
 * Records one activation log entry for a serial key and a user, with status, channel, message,
 * allowed device and audit fields. EStatus, Channel and IsActive are stored as shorts.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class ActivationLogDto
{
	public int Id { get; set; }
	public int SerialKeyId { get; set; }
	public int UserId { get; set; }
	public short? EStatus { get; set; }
	public int? ActivationId { get; set; }
	public DateTime InsertDate { get; set; }
	public int InsertUserId { get; set; }
	public DateTime? UpdateDate { get; set; }
	public int? UpdateUserId { get; set; }
	public short IsActive { get; set; }
	public short? Channel { get; set; }
	public string? Message { get; set; }
	public string? AllowedDevice { get; set; }
}
