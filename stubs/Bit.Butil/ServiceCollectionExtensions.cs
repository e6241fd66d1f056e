// Stand-in for Bit.Butil's service registration: Window, Keyboard and Cookie, one each per scope (per circuit).
using Bit.Butil;

namespace Microsoft.Extensions.DependencyInjection;

public static class BitButilServiceCollectionExtensions
{
    public static IServiceCollection AddBitButilServices(this IServiceCollection services)
        => services.AddScoped<Window>().AddScoped<Keyboard>().AddScoped<Cookie>();
}
