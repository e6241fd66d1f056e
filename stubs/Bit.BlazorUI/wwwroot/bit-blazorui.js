// Stand-in JS for Bit.BlazorUI.Extras' BitInfiniteScrolling: while the end marker is in view, asks .NET for more items
// (LoadMore answers true while more may follow, and the marker is then checked again).
export function observe(marker, dotNet) {
    if (!marker) return null; // the page was left before its first render settled
    const observer = new IntersectionObserver(async entries => {
        if (entries.some(e => e.isIntersecting) && await dotNet.invokeMethodAsync('LoadMore')) {
            observer.unobserve(marker);
            observer.observe(marker);
        }
    });
    observer.observe(marker);
    return observer;
}
