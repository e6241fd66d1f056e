/*
 * Declares an _Imports class whose only member, Execute, does nothing.
 */
namespace Welsatro.Client.Maui;

public class _Imports
{
    protected void Execute()
    {
    }
}
