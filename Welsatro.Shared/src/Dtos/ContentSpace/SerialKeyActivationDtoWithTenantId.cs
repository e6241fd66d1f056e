/*
 * Adds a tenant Guid to the serial key activation request.
 */
namespace Welsatro.Shared.Dtos.ContentSpace
{
    public class SerialKeyActivationDtoWithTenantId: SerialKeyActivationDto
    {
        public Guid TenantId { get; set; }
    }
}
