/*
 * Carries profile edits: a required FullName, a Gender and an optional BirthDate.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class EditUserDto
{
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [Display(Name = nameof(FullName))]
    public string FullName { get; set; }

    /// <summary>
    /// Gender is a non-nullable enum without Required, so an omitted value arrives as the enum's
    /// default rather than failing validation.
    /// </summary>
    [Display(Name = nameof(Gender))]
    public Gender Gender { get; set; }

    [Display(Name = nameof(BirthDate))]
    public DateTimeOffset? BirthDate { get; set; }
}
