/*
 * Picks the localizer for a DTO type. The factory receives the resource type from the type's
 * DtoResourceType attribute, or AppStrings when that attribute is missing or its ResourceType is
 * null.
 */
using Microsoft.Extensions.Localization;
using Welsatro.Shared.Attributes;
using System.Reflection;

namespace Welsatro.Shared.Resources;

public static class StringLocalizerProvider
{
    public static IStringLocalizer ProvideLocalizer(Type dtoType, IStringLocalizerFactory factory)
    {
        var attribute = dtoType.GetCustomAttribute<DtoResourceTypeAttribute>();
        var resourceType = attribute?.ResourceType ?? typeof(AppStrings);
        return factory.Create(resourceType);
    }
}
