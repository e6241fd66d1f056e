namespace Welsatro.Shared.Controllers;

/// <summary>
/// Applied to all methods in the controller
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
public class AuthorizedApiAttribute : Attribute
{

}
