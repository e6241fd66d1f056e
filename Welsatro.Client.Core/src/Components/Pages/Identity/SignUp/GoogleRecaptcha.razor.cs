/*
 * Renders an inline callback, a script tag that loads reCAPTCHA in explicit mode with the current
 * UI language, and a placeholder div carrying the configured site key. Once the library loads, the
 * callback renders the widget into that div by its id.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Welsatro.Client.Core.Components.Pages.Identity.SignUp
{
    public class GoogleRecaptcha : AppComponentBase
    {
        [Inject] private ClientCoreSettings clientCoreSettings { get; set; } = default!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The script URL's onload parameter names this function, so the library calls it when
            // ready.
            builder.AddMarkupContent(0, "<script type=\"text/javascript\">\r\n    function onloadCallback() { grecaptcha.render('grecaptcha_element'); };\r\n</script>\r\n");

            // hl takes the two-letter language, e.g. "fr" for a fr-CA UI culture.
            var scriptSource = "https://www.google.com/recaptcha/api.js?onload=onloadCallback&render=explicit&hl="
                + CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            builder.OpenElement(1, "script");
            builder.AddAttribute(2, "src", scriptSource);
            builder.AddAttribute(3, "async");
            builder.AddAttribute(4, "defer");
            builder.CloseElement();

            builder.AddMarkupContent(5, "\r\n\r\n");

            builder.OpenElement(6, "div");
            // Must match the id passed to grecaptcha.render in the callback above.
            builder.AddAttribute(7, "id", "grecaptcha_element");
            builder.AddAttribute(8, "data-sitekey", clientCoreSettings.GoogleRecaptchaSiteKey);
            builder.CloseElement();
        }
    }
}
