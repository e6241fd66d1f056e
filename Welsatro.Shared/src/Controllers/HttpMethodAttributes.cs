/*
 * Defines five internal, method-only attributes, one per HTTP verb, each storing an optional route
 * template that is null when applied bare. Interfaces in nested namespaces such as
 * Controllers.Products resolve [HttpGet] and the others to these types through enclosing-namespace
 * lookup. The template is kept verbatim, with placeholders like {id} left unexpanded.
 */
namespace Welsatro.Shared.Controllers;

[AttributeUsage(AttributeTargets.Method)]
internal class HttpGetAttribute : Attribute
{
    public HttpGetAttribute(string? template = null)
    {
        Template = template;
    }

    public string? Template { get; }
}

[AttributeUsage(AttributeTargets.Method)]
internal class HttpPostAttribute : Attribute
{
    public HttpPostAttribute(string? template = null)
    {
        Template = template;
    }

    public string? Template { get; }
}

[AttributeUsage(AttributeTargets.Method)]
internal class HttpPutAttribute : Attribute
{
    public HttpPutAttribute(string? template = null)
    {
        Template = template;
    }

    public string? Template { get; }
}

[AttributeUsage(AttributeTargets.Method)]
internal class HttpDeleteAttribute : Attribute
{
    public HttpDeleteAttribute(string? template = null)
    {
        Template = template;
    }

    public string? Template { get; }
}

[AttributeUsage(AttributeTargets.Method)]
internal class HttpPatchAttribute : Attribute
{
    public HttpPatchAttribute(string? template = null)
    {
        Template = template;
    }

    public string? Template { get; }
}
