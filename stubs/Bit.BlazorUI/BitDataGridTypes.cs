// Stand-in for the data types of Bit.BlazorUI.Extras' BitDataGrid: the items provider, its request and result, and the pagination state
// that a BitDataGrid and its BitDataGridPaginator share.
namespace Bit.BlazorUI;

public delegate ValueTask<BitDataGridItemsProviderResult<TGridItem>> BitDataGridItemsProvider<TGridItem>(BitDataGridItemsProviderRequest<TGridItem> request);

public class BitDataGridItemsProviderRequest<TGridItem>
{
    private readonly string? sortBy;
    private readonly BitDataGridSortDirection direction;

    internal BitDataGridItemsProviderRequest(int startIndex, int? count, string? sortBy, BitDataGridSortDirection direction)
    {
        StartIndex = startIndex;
        Count = count;
        this.sortBy = sortBy;
        this.direction = direction;
    }

    public int StartIndex { get; }
    public int? Count { get; }

    // The property the user sorted on, if any.
    public IReadOnlyList<BitDataGridSortedProperty> GetSortByProperties() => sortBy is null ? [] : [new(sortBy, direction)];
}

public record BitDataGridSortedProperty(string PropertyName, BitDataGridSortDirection Direction);

public class BitDataGridItemsProviderResult<TGridItem>
{
    public ICollection<TGridItem> Items { get; set; } = [];
    public int TotalItemCount { get; set; }
}

public static class BitDataGridItemsProviderResult
{
    // Callers name the count either totalItemCount or totalCount.
    public static BitDataGridItemsProviderResult<TGridItem> From<TGridItem>(ICollection<TGridItem> items, int totalItemCount = 0, int? totalCount = null)
        => new() { Items = items, TotalItemCount = totalCount ?? totalItemCount };
}

public class BitDataGridPaginationState
{
    public int ItemsPerPage { get; set; } = 10;
    public int CurrentPageIndex { get; private set; }
    public int? TotalItemCount { get; private set; }
    public int? LastPageIndex => TotalItemCount is int total ? Math.Max(0, (total - 1) / ItemsPerPage) : null;

    // The grid reloads on PageChanged; the paginator redraws on Updated.
    internal event Func<Task>? PageChanged;
    internal event Action? Updated;

    internal async Task SetCurrentPageIndexAsync(int index)
    {
        CurrentPageIndex = index;
        Updated?.Invoke();
        if (PageChanged is not null) await PageChanged();
    }

    internal void SetTotalItemCount(int total)
    {
        TotalItemCount = total;
        Updated?.Invoke();
    }
}
