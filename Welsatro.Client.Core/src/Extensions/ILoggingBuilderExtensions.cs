using Microsoft.Extensions.Configuration;

namespace Microsoft.Extensions.Logging;

public static class ILoggingBuilderExtensions
{
    /// <summary>
    /// The log levels of the settings' Logging section, written to the console.
    /// </summary>
    public static ILoggingBuilder ConfigureLoggers(this ILoggingBuilder loggingBuilder, IConfiguration configuration)
    {
        loggingBuilder.AddConfiguration(configuration.GetSection("Logging"));
        loggingBuilder.AddConsole();
        return loggingBuilder;
    }
}
