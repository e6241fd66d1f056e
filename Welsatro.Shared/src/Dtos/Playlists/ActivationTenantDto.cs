/*
 * Carries one tenant Guid; an omitted value reads as Guid.Empty.
 */
namespace Welsatro.Shared.Dtos.Playlists
{
	public class ActivationTenantDto
	{
		public Guid TenantId { get; set; }
	}
}
