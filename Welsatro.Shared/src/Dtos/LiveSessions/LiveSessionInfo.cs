/*
 * Lists a live session under an optional playlist, with local ids, a thumbnail and nullable
 * release and expiry times.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSessionInfo
{
    public Guid? PlaylistId { get; set; }
    public Guid LiveSessionId { get; set; }
    public string? PlaylistName { get; set; }
    public string? LiveSessionName { get; set; }
    public int LocalUserId { get; set; }
    public int LocalId { get; set; }
    
    /// <summary>
    /// NotMapped, so a mapper that honours the attribute leaves Thumbnail out of storage.
    /// </summary>
    [NotMapped]
    public string Thumbnail { get; set; }    
    
    public DateTime? ReleaseDate { get; set; }
    public DateTime? ExpiryDate { get; set; }
}
