/*
 * Gives every controller interface no-op query-string hooks as default interface methods, which
 * can be called only through the interface type.
 */
namespace Welsatro.Shared.Controllers.TemplateExam;

public interface IAppController
{
    void AddQueryString(string key, object value)
    { }

    void AddQueryStrings(Dictionary<string, object> queryString)
    { }
}
