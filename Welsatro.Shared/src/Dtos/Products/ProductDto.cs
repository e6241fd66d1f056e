namespace Welsatro.Shared.Dtos.Products;

public class ProductDto
{
    public Guid Id { get; set; }
    public int ShortId { get; set; }
    public string? Name { get; set; }
    public decimal Price { get; set; }
    public string? Description { get; set; }
    public Guid? CategoryId { get; set; }
    public string? CategoryName { get; set; }
    public byte[] ConcurrencyStamp { get; set; } = [];
    public string? ImageFileName { get; set; }
    public string FormattedPrice => Price.ToString("N2");
}
