namespace Welsatro.Client.Core.Components;

/// <summary>
/// How long a prerendered page may be cached, in seconds, by the browser (MaxAge) and by shared caches (SharedMaxAge).
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class AppResponseCacheAttribute : Attribute
{
    public int MaxAge { get; set; }
    public int SharedMaxAge { get; set; }
}
