namespace Welsatro.Shared.Dtos.Dashboard;

public class OverallAnalyticsStatsDataResponseDto
{
    public int TotalProducts { get; set; }
    public int TotalCategories { get; set; }
    public int Last30DaysProductCount { get; set; }
    public int CategoriesWithProductCount { get; set; }
}
