/*
 * Wraps a TennatId list of GUIDs, which is initialized empty on construction.
 */
using System;
using System.Collections.Generic;

namespace Welsatro.Shared.Dtos.ContentSpace
{
    public class LiveSessionMultipleTenantId
    {
        public List<Guid> TennatId { get; set; } = [];
    }
}
