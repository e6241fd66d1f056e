using Microsoft.Extensions.DependencyInjection.Extensions;
using System.Reflection;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// On a field or property: filled from the service provider by <see cref="Fill"/>.
/// On a class: the class is a service, registered with its lifetime (and under <see cref="Inject"/> when set).
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public sealed class AutoInjectAttribute : Attribute
{
    public AutoInjectAttribute() { }

    public AutoInjectAttribute(InjectAs injectAs) => InjectAs = injectAs;

    public InjectAs InjectAs { get; set; } = InjectAs.Scoped;

    public Type? Inject { get; set; }

    public bool ScanAppAssembly { get; set; } = true;

    /// <summary>
    /// Sets every [AutoInject] field and property of the target, its base types' included, from the services.
    /// </summary>
    public static T Fill<T>(T target, IServiceProvider services) where T : notnull
    {
        for (var type = target.GetType(); type is not null && type != typeof(object); type = type.BaseType)
        {
            foreach (var member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (member.IsDefined(typeof(AutoInjectAttribute)) is false)
                    continue;
                if (member is FieldInfo field)
                    field.SetValue(target, services.GetRequiredService(field.FieldType));
                else if (member is PropertyInfo property)
                    property.SetValue(target, services.GetRequiredService(property.PropertyType));
            }
        }
        return target;
    }

    /// <summary>
    /// Registers the type so that its [AutoInject] members are filled when it is made.
    /// </summary>
    public static void Add(IServiceCollection services, Type type, Type? serviceType = null, InjectAs injectAs = InjectAs.Scoped)
    {
        services.TryAdd(new ServiceDescriptor(serviceType ?? type, sp => Fill(ActivatorUtilities.CreateInstance(sp, type), sp), (ServiceLifetime)injectAs));
    }
}

public enum InjectAs
{
    Singleton = ServiceLifetime.Singleton,
    Scoped = ServiceLifetime.Scoped,
    Transient = ServiceLifetime.Transient
}
