/*
 * Looks up the value stored under the key "access_token" and returns it as is, so callers receive
 * null when nothing is stored.
 */
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Services;

[AutoInject(InjectAs.Scoped, ScanAppAssembly = false)]
public partial class ClientSideAuthTokenProvider : IAuthTokenProvider
{
    [AutoInject] private IStorageService storageService = default!;

    public async Task<string?> GetAccessToken()
    {
        var s = await storageService.GetItem("access_token");
        return s;
    }
}
