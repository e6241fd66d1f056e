/*
 * Gives one category's name, color and product count.
 */
namespace Welsatro.Shared.Dtos.Dashboard;
public class ProductsCountPerCategoryResponseDto
{
    public string? CategoryName { get; set; }
    public string? CategoryColor { get; set; }
    public int ProductCount { get; set; }
}
