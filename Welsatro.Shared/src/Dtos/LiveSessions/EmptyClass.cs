/*
 * Declares EmptyClass, a type with no members at all.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class EmptyClass
{
}
