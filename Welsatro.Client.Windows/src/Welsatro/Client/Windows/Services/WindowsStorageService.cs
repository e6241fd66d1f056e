using System.IO;
using System.Text.Json;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Windows.Services;

/// <summary>
/// Persistent items live in a JSON file in the user's application data folder; the others only as long as
/// this instance. Reads take the persistent value first.
/// </summary>
public class WindowsStorageService : IStorageService
{
    private readonly Dictionary<string, string> tempStorage = [];
    private readonly Dictionary<string, string> persistentStorage;
    private readonly string filePath;

    public WindowsStorageService()
        : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Welsatro", "storage.json"))
    {
    }

    public WindowsStorageService(string filePath)
    {
        this.filePath = filePath;
        persistentStorage = File.Exists(filePath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath)) ?? []
            : [];
    }

    public async ValueTask<string?> GetItem(string key)
    {
        lock (persistentStorage)
        {
            if (persistentStorage.TryGetValue(key, out var value))
                return value;
        }
        tempStorage.TryGetValue(key, out var tempValue);
        return tempValue;
    }

    public async ValueTask<bool> IsPersistent(string key)
    {
        lock (persistentStorage)
            return persistentStorage.ContainsKey(key);
    }

    public async ValueTask RemoveItem(string key)
    {
        tempStorage.Remove(key);
        lock (persistentStorage)
        {
            if (persistentStorage.Remove(key))
                Save();
        }
    }

    public async ValueTask SetItem(string key, string value, bool persistent = true)
    {
        if (persistent is false)
        {
            tempStorage[key] = value;
            return;
        }

        lock (persistentStorage)
        {
            persistentStorage[key] = value;
            Save();
        }
    }

    private void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
        File.WriteAllText(filePath, JsonSerializer.Serialize(persistentStorage));
    }
}
