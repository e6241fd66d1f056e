/*
 * Lists the two ways of signing in: by email or by phone.
 */
namespace Welsatro.Client.Core.Components.Pages.Identity.SignIn;

public enum SignInPanelTab
{
    Email,
    Phone
}
