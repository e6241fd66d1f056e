/*
 * Describes one collection that groups playlist content, with an optional ParentId, audit stamps,
 * local ids and content counts.
 */
using System;

namespace Welsatro.Shared.Dtos.Playlists
{
    public class PlayCollectionDto
    {
        public int Id { get; set; }
        public string Name { get; set; } = null!;
        public int? ParentId { get; set; }
        public int? UserId { get; set; }
        public Guid? TenantId { get; set; }
        public int? IsActive { get; set; }
        public string? DisplayName { get; set; }
        public int? SortOrder { get; set; }
        public int? InsertUserId { get; set; }
        public DateTime? InsertDate { get; set; }
        public int? UpdateUserId { get; set; }
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// The Local members are non-nullable, so they default to 0 and Guid.Empty when not
        /// supplied.
        /// </summary>
        public int LocalId { get; set; }
        public int LocalUserId { get; set; }
        public Guid LocalPlaylistId { get; set; }
        public int? TotalContentInCollection { get; set; }
        public int? CollectionCount { get; set; }
    }
}
