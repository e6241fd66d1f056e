using Welsatro.Shared;

namespace Welsatro.Client.Core;

/// <summary>
/// The client's settings, bound from the configuration's root (wwwroot/appsettings.json and the host's own).
/// </summary>
public class ClientCoreSettings : SharedSettings
{
    public string ServerAddress { get; set; } = default!;
    public string? GoogleRecaptchaSiteKey { get; set; }
    public S3Settings S3 { get; set; } = new();
}

public class S3Settings
{
    public string ServiceUrl { get; set; } = default!;
    public string AccessKey { get; set; } = default!;
    public string SecretKey { get; set; } = default!;
}
