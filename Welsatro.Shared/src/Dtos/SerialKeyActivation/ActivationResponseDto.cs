/*
 * Holds one optional text message; Root nests it as its Entity.
 */
namespace Welsatro.Shared.Dtos.SerialKeyActivation
{
    public class ActivationResponseDto
    {
        public string? Message { get; set; }
    }
}
