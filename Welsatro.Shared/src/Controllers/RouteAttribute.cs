/*
 * Stores a route template string, unchanged, for marking interfaces and their methods; being
 * internal, it applies only within this assembly.
 */
namespace Welsatro.Shared.Controllers;

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
internal class RouteAttribute : Attribute
{
    public RouteAttribute(string template)
    {
        Template = template;
    }

    public string Template { get; }
}
