namespace Welsatro.Shared.Dtos;

/// <summary>
/// Paging, ordering and filtering of a list request, written as an OData query string ("$top=10&amp;$skip=20&amp;$orderby=Name").
/// </summary>
public class ODataQuery
{
    public int? Top { get; set; }
    public int? Skip { get; set; }
    public string? OrderBy { get; set; }
    public string? Filter { get; set; }

    public override string ToString()
    {
        var parts = new List<string>();
        if (Top is not null) parts.Add($"$top={Top}");
        if (Skip is not null) parts.Add($"$skip={Skip}");
        if (string.IsNullOrEmpty(OrderBy) is false) parts.Add($"$orderby={Uri.EscapeDataString(OrderBy)}");
        if (string.IsNullOrEmpty(Filter) is false) parts.Add($"$filter={Uri.EscapeDataString(Filter)}");
        return string.Join("&", parts);
    }
}
