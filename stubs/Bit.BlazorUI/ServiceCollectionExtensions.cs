// Stand-in for Bit.BlazorUI's service registration: the BitModalService that BitModalContainer and the callers share.
using Bit.BlazorUI;

namespace Microsoft.Extensions.DependencyInjection;

public static class BitBlazorUIServiceCollectionExtensions
{
    public static IServiceCollection AddBitBlazorUIServices(this IServiceCollection services) => services.AddScoped<BitModalService>();
}
