/*
 * Requires a non-blank UserName with no length or format rule. Error and display texts are
 * AppStrings member names taken through nameof.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class ChangeUserNameRequestDto
{
    [Display(Name = nameof(UserName))]
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    public string UserName { get; set; }
}
