/*
 * Declares a memberless marker attribute for methods or interfaces, where its presence alone
 * carries the meaning.
 */
namespace Welsatro.Shared.Controllers;

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Interface)]
public class NoRetryPolicyAttribute : Attribute
{
}
