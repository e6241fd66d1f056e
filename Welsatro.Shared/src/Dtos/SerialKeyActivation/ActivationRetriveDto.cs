/*
 * Carries a single optional integer EntityId, left null when unset.
 */
namespace Welsatro.Shared.Dtos.SerialKeyActivation
{
    public class ActivationRetriveDto
    {
        public int? EntityId { get; set; }
    }
}
