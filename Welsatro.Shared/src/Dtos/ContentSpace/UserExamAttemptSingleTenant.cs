/*
 * Carries one nullable tenant Guid, where null leaves the tenant unset.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class UserExamAttemptSingleTenant
{
    public Guid? TenantId { get; set; }
}
