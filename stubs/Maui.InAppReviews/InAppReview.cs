/*
 * Stand-in for Maui.InAppReviews (not served here): the app asks the store to show its review
 * prompt once. No app store is available here, so the request completes without showing anything.
 */
namespace Maui.InAppReviews;

public sealed class InAppReview
{
    public static InAppReview Current { get; } = new();

    public Task RequestAsync() => Task.CompletedTask;
}
