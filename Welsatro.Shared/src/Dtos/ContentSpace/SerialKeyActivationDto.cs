/*
 * Carries a single serial key string, which may be null.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class SerialKeyActivationDto
{
    public string? SerialKey { get; set; }
}
