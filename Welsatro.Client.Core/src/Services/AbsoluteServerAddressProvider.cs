namespace Welsatro.Client.Core.Services;

/// <summary>
/// The server's absolute address, usable wherever a Uri is.
/// </summary>
public class AbsoluteServerAddressProvider
{
    public Func<Uri> GetAddress { get; set; } = default!;

    public static implicit operator Uri(AbsoluteServerAddressProvider provider) => provider.GetAddress();
}
