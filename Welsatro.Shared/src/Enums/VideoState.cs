/*
 * Video states numbered 0 to 3. None is 0 and so is the default.
 */
namespace Welsatro.Shared.Enums;

public enum VideoState
{
    None,
    Watched,
    Playing,
    Locked
}
