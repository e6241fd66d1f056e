/*
 * Carries a list of tenant GUIDs, which starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Welsatro.Shared.Dtos.ContentSpace
{
    public class ActivationDetailMultipleTenantId
    {

        public List<Guid> TenantID { get; set; } = [];
    }
}
