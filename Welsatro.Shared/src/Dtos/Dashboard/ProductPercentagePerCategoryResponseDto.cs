/*
 * Gives one category's name, its color and its product share as a float percentage.
 */
namespace Welsatro.Shared.Dtos.Dashboard;
public class ProductPercentagePerCategoryResponseDto
{
    public string? CategoryName { get; set; }
    public string? CategoryColor { get; set; }
    public float ProductPercentage { get; set; }
}
