using System.Web;
using Microsoft.AspNetCore.Components;

namespace System.Security.Claims
{
    public static class ClaimsPrincipalExtensions
    {
        public static bool IsAuthenticated(this ClaimsPrincipal? principal) => principal?.Identity?.IsAuthenticated is true;

        public static int GetUserId(this ClaimsPrincipal principal)
        {
            return int.Parse((principal.FindFirst("nameid") ?? principal.FindFirst(ClaimTypes.NameIdentifier))?.Value ?? "0");
        }

        public static string? GetUserName(this ClaimsPrincipal principal) => (principal.FindFirst("unique_name") ?? principal.FindFirst(ClaimTypes.Name))?.Value;

        public static string? GetDisplayName(this ClaimsPrincipal principal) => principal.FindFirst("given_name")?.Value ?? principal.GetUserName();
    }
}

namespace Microsoft.AspNetCore.Components
{
    public static class NavigationManagerExtensions
    {
        public static string GetRelativePath(this NavigationManager navigationManager) => navigationManager.ToBaseRelativePath(navigationManager.Uri);
    }
}

namespace Welsatro.Shared.Controllers
{
    public static class AppControllerQueryExtensions
    {
        public static T WithQuery<T>(this T controller, string query) where T : IAppController
        {
            return AppControllerExtensions.AddQuery(controller, query, (key, value) => controller.AddQueryString(key, value));
        }
    }

    public static class AppControllerExtensions
    {
        /// <summary>
        /// Adds "a=1&amp;b=2" to the controller's next request.
        /// </summary>
        public static T WithQuery<T>(this T controller, string query) where T : TemplateExam.IAppController
        {
            return AddQuery(controller, query, (key, value) => controller.AddQueryString(key, value));
        }

        internal static T AddQuery<T>(T controller, string query, Action<string, string> add)
        {
            var values = HttpUtility.ParseQueryString(query);
            foreach (var key in values.AllKeys)
            {
                add(key!, values[key]!);
            }
            return controller;
        }
    }
}
