/*
 * Holds values that one part of the app sets and another reads later, with no logic of its own;
 * every flag starts false, and the two Guid fields start as Guid.Empty until assigned.
 */
using Welsatro.Shared.Dtos.LiveSessions;

namespace Welsatro.Client.Core.Services;

public class CarrierService
{
    public object? Object { get; set; }
    public bool IsPublic { get; set; } = false;
    public bool RefreshPlaylist { get; set; } = false;
    public Guid? ContentId { get; set; } = null;
    public LiveSessionInfo? LiveSessionInfo { get; set; }
    public bool IsReport { get; set; } = false;
    public bool AssignedExamsRefreshed { get; set; } = false;
    public bool ClickedOnCourse { get; set; } = false;
    public bool IsUnlistedContentPlayed { get; set; } = false;
    public Guid UnlistedContentId { get; set; }
    public Guid Unlistedplaylistid { get; set; }
    public bool? IsAllowedSecondScreen { get; set; }
}
