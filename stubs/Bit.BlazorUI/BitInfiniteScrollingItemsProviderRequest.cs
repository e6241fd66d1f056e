// Stand-in for Bit.BlazorUI.Extras' BitInfiniteScrollingItemsProviderRequest: how many items are already loaded.
namespace Bit.BlazorUI;

public class BitInfiniteScrollingItemsProviderRequest
{
    public int Skip { get; init; }
}
