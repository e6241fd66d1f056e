using System.Security.Cryptography;
using System.Text;

namespace Welsatro.Client.Windows.Services;

/// <summary>
/// This machine's id: a hash of what names it (machine, user domain, processor count, OS), given as groups of hex digits.
/// </summary>
public class HardwareId
{
    public string ToMachineKey(int groups)
    {
        var hash = SHA256.HashData(Encoding.UTF8.GetBytes($"{Environment.MachineName}|{Environment.UserDomainName}|{Environment.ProcessorCount}|{Environment.OSVersion.Platform}"));
        return string.Join('-', Enumerable.Range(0, groups).Select(i => Convert.ToHexString(hash, i * 2, 2)));
    }
}

public static class Constant
{
    /// <summary>The platform name the pages check for the Windows app.</summary>
    public const string WindowsPlatformName = "windows";

    public const string HardMacKick = "windows-desktop";
}
