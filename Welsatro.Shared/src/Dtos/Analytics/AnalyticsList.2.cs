/*
 * Wraps Analytics rows under Data, which starts null despite the default! initializer.
 */
namespace Welsatro.Shared.Dtos.Analytics;

public class AnalyticsList
{
    public List<Analytics>? Data { get; set; } = default!;
}
