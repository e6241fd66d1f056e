/*
 * Gets the screen count from the device coordinator, running the call on the main thread and
 * returning its result unchanged.
 */
namespace Welsatro.Client.Maui.Services;

public class MauiScreeCountService
{
    [AutoInject] private IBitDeviceCoordinator BitDeviceCoordinator = default!;

    public async Task<int> GetScreenCountAsync()
    {
        //GetScreenCountAsync() fonksiyonunu main thread'den çağırıyoruz.
        var count = await MainThread.InvokeOnMainThreadAsync(async () =>
        {
            return await BitDeviceCoordinator.GetScreenCountAsync();
        });
        return count;
    }
}
