/*
 * Describes a category with a name, display color, product count and concurrency stamp, validated
 * through AppStrings keys.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;

namespace Welsatro.Shared.Dtos.Categories;

[DtoResourceType(typeof(AppStrings))]
public class CategoryDto
{
    public Guid Id { get; set; }

    /// <summary>
    /// Required rejects null, empty or blank names, and names of up to 64 characters pass.
    /// </summary>
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     Display(Name = nameof(AppStrings.Name)),
     MaxLength(64, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string Name { get; set; }

    [Display(Name = nameof(AppStrings.Color))]
    public string Color { get; set; } = "#FFFFFF";

    public int ProductsCount { get; set; }

    /// <summary>
    /// Starts as an empty array, not null.
    /// </summary>
    public byte[] ConcurrencyStamp { get; set; } = [];
}
