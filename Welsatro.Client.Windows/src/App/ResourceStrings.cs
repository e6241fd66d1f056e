// The program's own strings are hidden behind numbered resources that are not part of this repository.
// None is restored here: a lookup gives the key number as text.
using System.Globalization;

namespace App;

internal static class ResourceStrings
{
    public static string GetString(int id) => id.ToString(CultureInfo.InvariantCulture);
}
