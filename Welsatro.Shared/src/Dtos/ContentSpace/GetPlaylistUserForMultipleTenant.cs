/*
 * Holds tenant GUIDs in a list that is empty until callers fill it.
 */
using System;
using System.Collections.Generic;

namespace Welsatro.Shared.Dtos.ContentSpace
{
    public class GetPlaylistUserForMultipleTenant
    {
        public List<Guid> TenantId { get; set; } = [];
    }
}
