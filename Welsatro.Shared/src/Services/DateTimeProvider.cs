/*
 * Supplies the current time through IDateTimeProvider, always in UTC with zero offset.
 */
using Welsatro.Shared.Services.Contracts;

namespace Welsatro.Shared.Services;

public class DateTimeProvider:IDateTimeProvider
{
    public DateTimeOffset GetCurrentDateTime() => DateTimeOffset.UtcNow;
}
