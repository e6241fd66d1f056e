/*
 * Carries a refresh token, which Required rejects when missing even though its type is nullable,
 * plus optional ElevatedAccessToken and DeviceInfo.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class RefreshRequestDto
{
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    public string? RefreshToken { get; set; }

    public string? ElevatedAccessToken { get; set; }
    public string? DeviceInfo { get; set; }
}
