/*
 * Stores string settings: persistent values go to MAUI Preferences and the rest go to an in-memory
 * dictionary that lasts only as long as this instance. Reads check Preferences first and fall back
 * to the temporary value.
 */
namespace Welsatro.Client.Maui.Services;

public partial class MauiStorageService : IStorageService
{
    private readonly Dictionary<string, string> tempStorage = [];

    public async ValueTask<string?> GetItem(string key)
    {
        tempStorage.TryGetValue(key, out var value);
        // The temporary value is passed as the default, so a persisted value wins when a key
        // exists in both stores.
        return Preferences.Get(key, value);
    }

    public async ValueTask<bool> IsPersistent(string key)
    {
        return Preferences.ContainsKey(key);
    }

    public async ValueTask RemoveItem(string key)
    {
        Preferences.Remove(key);
        tempStorage.Remove(key);
    }

    public async ValueTask SetItem(string key, string value, bool persistent = true)
    {
        if (persistent)
        {
            Preferences.Set(key, value);
        }
        else
        {
            if (tempStorage.TryAdd(key, value) is false)
            {
                tempStorage[key] = value;
            }
        }
    }
}
