/*
 * Describes a content entry by id, media type, visibility and sort order, all nullable so any of
 * them may be left unset.
 */
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Contracts
{
    public interface IContentDto
    {
        Guid? ContentId { get; set; }
        EMediaType? EMediaType { get; set; }
        EVisibility? EVisibility { get; set; }
        float? SortOrder { get; set; }
    }
}
