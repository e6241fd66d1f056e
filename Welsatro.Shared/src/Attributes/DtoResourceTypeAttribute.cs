/*
 * Attribute naming one resource Type for a DTO class, applied at most once per class.
 */
using System;

namespace Welsatro.Shared.Attributes;

/// <summary>
/// Specifies localization resource type for DTOs to support different culture resources
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class DtoResourceTypeAttribute(Type resourceType) : Attribute
{
    /// <summary>
    /// Throws ArgumentNullException when the attribute is instantiated, for example while being
    /// read through reflection, if it was given null.
    /// </summary>
    public Type ResourceType { get; } = resourceType ?? throw new ArgumentNullException(nameof(resourceType));
}
