// Stand-in for the small option and item types of Bit.BlazorUI that the client builds: only the members it sets or reads.
namespace Bit.BlazorUI;

// Icon names are plain strings; a BitIcon shows one as the class bit-icon--{name}.
public static class BitIconName
{
    public const string Add = nameof(Add);
    public const string Camera = nameof(Camera);
    public const string ClipboardListQuestion = nameof(ClipboardListQuestion);
    public const string Delete = nameof(Delete);
    public const string Download = nameof(Download);
    public const string Education = nameof(Education);
    public const string FileHTML = nameof(FileHTML);
    public const string FileImage = nameof(FileImage);
    public const string Globe = nameof(Globe);
    public const string History = nameof(History);
    public const string MSNVideos = nameof(MSNVideos);
    public const string MoreVertical = nameof(MoreVertical);
    public const string PDF = nameof(PDF);
    public const string Refresh = nameof(Refresh);
    public const string StatusCircleCheckmark = nameof(StatusCircleCheckmark);
    public const string StatusCircleErrorX = nameof(StatusCircleErrorX);
    public const string StopSolid = nameof(StopSolid);
    public const string Stopwatch = nameof(Stopwatch);
    public const string View = nameof(View);
}

public class BitButtonClassStyles
{
    public string? Root { get; set; }
    public string? Icon { get; set; }
}

public class BitChoiceGroupClassStyles
{
    public string? ItemContainer { get; set; }
}

// BitLayout's Classes and Styles: one class or style per part.
public class BitLayoutClassStyles
{
    public string? Header { get; set; }
    public string? Main { get; set; }
    public string? NavPanel { get; set; }
    public string? MainContent { get; set; }
    public string? Footer { get; set; }
}

// Which member of an item gives a choice's text or value: a selector, or else a property name.
public class BitNameSelectorPair<TItem, TProp>
{
    public string? Name { get; set; }
    public Func<TItem, TProp?>? Selector { get; set; }

    internal TProp? Get(TItem item, string fallbackName) => Selector is not null
        ? Selector(item)
        : (TProp?)typeof(TItem).GetProperty(Name ?? fallbackName)?.GetValue(item);
}

public class BitChoiceGroupNameSelectors<TItem, TValue>
{
    public BitNameSelectorPair<TItem, string> Text { get; } = new();
    public BitNameSelectorPair<TItem, TValue> Value { get; } = new();
    public string? Index { get; set; }
}

public class BitBreadcrumbItem
{
    public string? Text { get; set; }
}

public class BitDropdownItem<TValue>
{
    public string? Text { get; set; }
    public TValue? Value { get; set; }
}
