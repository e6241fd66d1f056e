/*
 * Query-string methods have empty default bodies, so implementers need not override them.
 */
using System.Collections.Generic;

namespace Welsatro.Shared.Controllers;

public interface IAppController
{
    void AddQueryString(string key, object value) { }
    void AddQueryStrings(Dictionary<string, object> queryString) { }
}
