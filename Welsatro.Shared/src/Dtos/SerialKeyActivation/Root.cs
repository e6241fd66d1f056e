/*
 * Envelope whose single optional Entity carries an ActivationResponseDto.
 */
namespace Welsatro.Shared.Dtos.SerialKeyActivation
{
    public class Root
    {
        public ActivationResponseDto? Entity { get; set; }
    }
}
