/*
 * Lists the minimum supported app version for each platform as unparsed strings, optionally per
 * tenant, with a nullable flag for whether the update is mandatory.
 */
namespace Welsatro.Shared.Dtos.AppVersion;

public class MinSupportVersion
{
    public int? Id { get; set; }
    public string? WindowsAppVersion { get; set; }
    public string? AndroidAppVersion { get; set; }
    public string? IosAppVersion { get; set; }
    public string? MacAppVersion { get; set; }
    public Guid? TenantId { get; set; }
    public bool? MandatoryUpdate { get; set; }
}
