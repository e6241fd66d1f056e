using System.Text;
using Microsoft.Extensions.Configuration;

namespace Microsoft.Extensions.Configuration;

public static class IClientConfigurationExtensions
{
    /// <summary>
    /// The settings shipped with the client (appsettings.json) and then the host's own, as JSON text.
    /// </summary>
    public static IConfigurationBuilder AddClientConfigurations(this IConfigurationBuilder builder, string? integratedSettings = null)
    {
        builder.AddJsonStream(typeof(IClientConfigurationExtensions).Assembly.GetManifestResourceStream("Welsatro.Client.Core.appsettings.json")!);
        if (string.IsNullOrEmpty(integratedSettings) is false)
        {
            builder.AddJsonStream(new MemoryStream(Encoding.UTF8.GetBytes(integratedSettings)));
        }
        return builder;
    }

    public static string GetServerAddress(this IConfiguration configuration) => configuration["ServerAddress"]!;
}
