/*
 * Carries tenant GUIDs in one list, which starts empty on construction.
 */
using System;
using System.Collections.Generic;

namespace Welsatro.Shared.Dtos.ContentSpace
{
    public class UserExamAttemptMultipleTenant
    {
        public List<Guid> TenantId { get; set; } = [];
    }
}
