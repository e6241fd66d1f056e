/*
 * Holds one page of items with a separate total; JsonConstructor makes deserialization go through
 * the constructor.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos;

public class PagedResult<T>
{
    public T[] Items { get; set; } = [];
    public long TotalCount { get; set; }

    [JsonConstructor]
    public PagedResult(T[] items, long totalCount)
    {
        Items = items;
        TotalCount = totalCount;
    }
}
