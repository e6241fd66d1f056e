/*
 * Supplies the current date and time with offset through an injectable contract rather than a
 * static clock.
 */
namespace Welsatro.Shared.Services.Contracts;

public interface IDateTimeProvider
{
    DateTimeOffset GetCurrentDateTime();
}
