/*
 * Describes one add-on tied to a serial key: the playlist, content and exam it refers to, optional
 * additional views, watch time and exam attempts, and audit fields. The DtoResourceType attribute
 * names AppStrings as the resource type for this class.
 */
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.ContentSpace;
[DtoResourceType(typeof(AppStrings))]
public class ActivationAddonDto
{
    public int Id { get; set; }
    public string? SerialKey { get; set; }
    public int EContentType { get; set; }
    public Guid PlaylistId { get; set; }
    public string? PlaylistName { get; set; }
    public Guid ContentId { get; set; }
    public int LocalId { get; set; }
    public string? ContentMediaName { get; set; }
    public int? AdditionalViews { get; set; }
    public double? WatchTime { get; set; }
    public int? ExamAttempt { get; set; }
    public DateTime? InsertDate { get; set; }
    public int? InsertUserId { get; set; }
    public DateTime? UpdateDate { get; set; }
    public int? UpdateUserId { get; set; }
    public int? IsActive { get; set; }
    public int? SerialKeyId { get; set; }
    /// <summary>
    /// Display gives this property the display name SerialKey, which is the same as the name of the
    /// separate SerialKey property above rather than its own.
    /// </summary>
    [Display(Name = "SerialKey")]
    public string? SerialKeysName { get; set; }
    public Guid ExamId { get; set; }
    public string? ExamName { get; set; }
}
