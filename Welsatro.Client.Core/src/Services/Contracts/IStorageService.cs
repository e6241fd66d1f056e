/*
 * A contract for a string key-value store whose items can be written, read, checked for
 * persistence and removed.
 */
namespace Welsatro.Client.Core.Services.Contracts;
public interface IStorageService
{
    /// <summary>
    /// This will call the storage method to set the item
    /// </summary>       
    ValueTask SetItem(string key, string value, bool persistent = true);

    /// <summary>
    /// This will call the storage method to get the item
    /// </summary>       
    ValueTask<string> GetItem(string key);

    /// <summary>
    /// This will determine if the result resides in the persistent storage or not
    /// </summary>      
    ValueTask<bool> IsPersistent(string key);

    /// <summary>
    /// This will call the storage method to remove the item
    /// </summary>
    ValueTask RemoveItem(string key);

}
