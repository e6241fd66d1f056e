// Stand-in for Bit.BlazorUI.Extras' BitDataGrid columns: each registers with the grid it sits in and gives the grid its title and cells.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace Bit.BlazorUI;

public abstract class BitDataGridColumnBase<TGridItem> : ComponentBase
{
    [CascadingParameter] internal BitDataGrid<TGridItem>? Grid { get; set; }

    [Parameter] public string? Title { get; set; }
    [Parameter] public BitDataGridAlign Align { get; set; }
    [Parameter] public bool? Sortable { get; set; }

    internal virtual string? SortName => null;
    internal virtual RenderFragment? Options => null;
    internal abstract RenderFragment Cell(TGridItem item);

    protected override void OnInitialized() => Grid?.AddColumn(this);

    // The grid draws the columns; a column draws nothing itself.
    protected override bool ShouldRender() => false;
}

// A cell shows the value of Property (MarkupString as markup, anything else as text).
public class BitDataGridPropertyColumn<TGridItem, TProp> : BitDataGridColumnBase<TGridItem>
{
    private Func<TGridItem, TProp>? compiled;
    private Expression<Func<TGridItem, TProp>>? compiledFrom;

    [Parameter] public Expression<Func<TGridItem, TProp>> Property { get; set; } = default!;
    [Parameter] public RenderFragment? ColumnOptions { get; set; }

    internal override RenderFragment? Options => ColumnOptions;

    internal override string? SortName => (Property.Body is UnaryExpression unary ? unary.Operand : Property.Body) is MemberExpression member ? member.Member.Name : null;

    internal override RenderFragment Cell(TGridItem item) => builder =>
    {
        if (compiledFrom != Property) (compiled, compiledFrom) = (Property.Compile(), Property);
        var value = compiled!(item);
        if (value is MarkupString markup) builder.AddContent(0, markup);
        else builder.AddContent(1, value?.ToString());
    };
}

public class BitDataGridTemplateColumn<TGridItem> : BitDataGridColumnBase<TGridItem>
{
    [Parameter] public RenderFragment<TGridItem>? ChildContent { get; set; }

    internal override RenderFragment Cell(TGridItem item) => builder => builder.AddContent(0, ChildContent?.Invoke(item));
}
