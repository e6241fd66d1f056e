// Stand-in for the chart configuration types of Bit.BlazorUI.Extras' BitChart: the members the client sets.
// A BitChart shows only Data (labels, datasets) and the title; the other options are kept as given.
using System.Drawing;

namespace Bit.BlazorUI;

public abstract class BitChartConfig
{
    public BitChartChartData Data { get; } = new();
    public BitChartOptions Options { get; set; } = new();
}

public class BitChartPieConfig : BitChartConfig { }

public class BitChartLineConfig : BitChartConfig { }

public class BitChartBarConfig : BitChartConfig
{
    public BitChartBarConfig(bool responsive = true) => Options.Responsive = responsive;
}

public class BitChartChartData
{
    public List<string> Labels { get; } = [];
    public List<BitChartDataset> Datasets { get; } = [];
}

public abstract class BitChartDataset
{
    public string? Label { get; set; }
    internal abstract IEnumerable<object?> Values { get; }
}

public class BitChartDataset<T>(IEnumerable<T> data) : BitChartDataset
{
    public List<T> Data { get; } = [.. data];
    internal override IEnumerable<object?> Values => Data.Cast<object?>();
}

public class BitChartPieDataset<T>(IEnumerable<T> data) : BitChartDataset<T>(data)
{
    public string[]? BackgroundColor { get; set; }
}

public class BitChartBarDataset<T> : BitChartDataset<T>
{
    // The second argument (horizontal bars) does not matter to a table.
    public BitChartBarDataset(IEnumerable<T> data, bool horizontal = false) : base(data) { }

    public double BarPercentage { get; set; }
    public double CategoryPercentage { get; set; }
    public int BorderWidth { get; set; }
    public string? BackgroundColor { get; set; }
}

public class BitChartLineDataset<T>(IEnumerable<T> data) : BitChartDataset<T>(data)
{
    public string? BackgroundColor { get; set; }
    public string? BorderColor { get; set; }
    public int BorderWidth { get; set; }
    public int PointRadius { get; set; }
    public BitChartFillingMode Fill { get; set; }
}

public static class BitChartColorUtil
{
    public static string FromDrawingColor(Color color) => $"rgba({color.R}, {color.G}, {color.B}, {color.A / 255.0})";
}

public class BitChartOptions
{
    public bool Responsive { get; set; }
    public bool MaintainAspectRatio { get; set; }
    public BitChartTitle? Title { get; set; }
    public BitChartLegend? Legend { get; set; }
    public BitChartTooltips? Tooltips { get; set; }
    public BitChartTooltips? Hover { get; set; }
    public BitChartScales? Scales { get; set; }
}

public class BitChartBarOptions : BitChartOptions { }

public class BitChartLineOptions : BitChartOptions { }

public class BitChartTitle
{
    public bool Display { get; set; }
    public string? Text { get; set; }
}

public class BitChartLegend
{
    public bool Display { get; set; }
    public BitChartPosition Position { get; set; }
}

// Tooltips and Hover take the same two settings.
public class BitChartTooltips
{
    public BitChartInteractionMode Mode { get; set; }
    public bool Intersect { get; set; }
}

public class BitChartScales
{
    public List<BitChartCartesianAxis>? XAxes { get; set; }
    public List<BitChartCartesianAxis>? YAxes { get; set; }
}

public abstract class BitChartCartesianAxis
{
    public BitChartGridLines? GridLines { get; set; }
    public BitChartScaleLabel? ScaleLabel { get; set; }
}

public class BitChartCategoryAxis : BitChartCartesianAxis
{
    public BitChartTicks? Ticks { get; set; }
}

public class BitChartBarCategoryAxis : BitChartCategoryAxis { }

public class BitChartLinearCartesianAxis : BitChartCartesianAxis
{
    public BitChartLinearCartesianTicks? Ticks { get; set; }
}

public class BitChartGridLines
{
    public bool Display { get; set; } = true;
    public string? Color { get; set; }
}

public class BitChartScaleLabel
{
    public bool Display { get; set; }
    public string? LabelString { get; set; }
}

public class BitChartTicks
{
    public string? FontColor { get; set; }
}

public class BitChartLinearCartesianTicks : BitChartTicks
{
    public bool BeginAtZero { get; set; }
    public double? Max { get; set; }
    public double? SuggestedMax { get; set; }
    public double? StepSize { get; set; }
    public int? Precision { get; set; }
}
