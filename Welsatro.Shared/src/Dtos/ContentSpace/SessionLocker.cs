/*
 * Reports a nullable success flag and a device info string.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class SessionLocker
{
    public bool? Success { get; set; }
    public string? DeviceInfo { get; set; }
}
