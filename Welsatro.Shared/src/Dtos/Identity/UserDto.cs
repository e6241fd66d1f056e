using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Identity;

public class UserDto
{
    public int Id { get; set; }
    public string? UserName { get; set; }
    public string? Email { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Password { get; set; }
    public string? FullName { get; set; }
    public Gender? Gender { get; set; }
    public DateTimeOffset? BirthDate { get; set; }
    public string? ProfileImageName { get; set; }
    public string? ConcurrencyStamp { get; set; }
}
