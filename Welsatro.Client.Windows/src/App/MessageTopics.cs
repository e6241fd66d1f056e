namespace App;

/// <summary>
/// Messages the windows publish when they close.
/// </summary>
internal static class RxChannel
{
    public const string PRODUCT_WEB_TEMPLETE_CLOSED = nameof(PRODUCT_WEB_TEMPLETE_CLOSED);
    public const string RELOAD_BIT_GEN = nameof(RELOAD_BIT_GEN);
}

internal static class AppTopics
{
    public const string PreViewOff = nameof(PreViewOff);
}
