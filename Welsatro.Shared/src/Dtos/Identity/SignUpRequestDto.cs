namespace Welsatro.Shared.Dtos.Identity;

public class SignUpRequestDto : IdentityRequestDto
{
    public string? Password { get; set; }
}
