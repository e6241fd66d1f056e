/*
 * A Blazor page that activates a serial key for the current tenant. The key can arrive in the
 * route or be typed into a text field bound to SerialKey. The button runs ActivateSerialKey, which
 * sends the key and AppConstants.TenantId to the activation controller. A nonzero ActivationId
 * sets the carrier service's refresh flag and navigates to /my-courses. Any other result opens a
 * dialog showing the returned message.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Dtos.ContentSpace;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;


namespace Welsatro.Client.Core.Components.Pages.Authorized.Activation;

[Route("/activation/{serialKey?}")]
[Route("{culture?}/activation/{serialKey?}")]
[Authorize]
public partial class ActivationPage : AppPageBase
{
    protected override string Title => Localizer[nameof(AppStrings.ActivationPageTitle)];
    protected override string Subtitle => string.Empty;
  

    [AutoInject] private IActivationLogController activationLogController = default!;
    [AutoInject] private CarrierService carrierService = default!;
    /// <summary>
    /// Filled from the optional route segment, then overwritten by the text field's ValueChanged,
    /// so a key in the URL pre-fills the field.
    /// </summary>
    [Parameter] public string? SerialKey { get; set; }

    /// <summary>
    /// Passed to the button's IsLoading during activation.
    /// </summary>
    private bool isLoading = false;
    /// <summary>
    /// Dialog state read by the BitDialog at the end of BuildRenderTree.
    /// </summary>
    private bool isDlgOpen = false;
    private string? dlgMsg;
    private string? dlgTitle;

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();
    }

    /// <summary>
    /// A null or whitespace key makes no request and shows no dialog; only isLoading is set and
    /// then reset.
    /// </summary>
    private async Task ActivateSerialKey()
    {
        isLoading = true;
        try
        {
            if (!string.IsNullOrWhiteSpace(SerialKey))
            {
                var serialKeyActivationDtoWithTenantId = new SerialKeyActivationDtoWithTenantId() { SerialKey = SerialKey, TenantId = AppConstants.TenantId };

                var result = await activationLogController.ActivateSerialKeyByTenant(serialKeyActivationDtoWithTenantId, CurrentCancellationToken);

                // Success needs a non-null result with a nonzero ActivationId. A null result, a
                // null id or an id of 0 takes the error branch; a null result leaves dlgMsg null.
                if (result?.ActivationId is not null && result != null && result.ActivationId != 0)
                {
                    // The shared flag on the carrier service is set before leaving the page.
                    carrierService.RefreshPlaylist = true;
                    NavigationManager.NavigateTo("/my-courses");
                }
                else
                {
                    dlgTitle = "Error";
                    dlgMsg = result?.Message;
                    isDlgOpen = true;
                }
            }
        }
        catch (Exception exp)
        {
            // Exceptions go to the shared handler, and the error dialog is not opened.
            ExceptionHandler.Handle(exp);
        }
        finally
        {
            // Running in finally clears the button's loading state even after an exception.
            isLoading = false;
        }
    }

    /// <summary>
    /// The render tree is built by hand. Each sequence number is a fixed literal tied to its
    /// position, which Blazor's diffing relies on.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(2, (string)Localizer[nameof(AppStrings.ActivationPageTitle)]);
        }));
        builder.CloseComponent();

        builder.OpenElement(4, "section");
        builder.OpenComponent<BitStack>(6);
        builder.AddComponentParameter(7, "HorizontalAlign", (BitAlignment?)BitAlignment.Center);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(outerStack =>
        {
            outerStack.OpenComponent<BitStack>(9);
            outerStack.AddComponentParameter(10, "FillContent", true);
            outerStack.AddAttribute(11, "ChildContent", (RenderFragment)(innerStack =>
            {
                innerStack.OpenComponent<BitTextField>(12);
                innerStack.AddComponentParameter(13, "Label", (string)Localizer["SerialKey"]);
                innerStack.AddComponentParameter(14, "Placeholder", (string)Localizer["EnterSerialKey"]);
                innerStack.AddComponentParameter(15, "Required", true);
                innerStack.AddComponentParameter(16, "Value", SerialKey);
                // Writing the typed value back into SerialKey gives two-way binding, so
                // ActivateSerialKey reads what the user entered.
                innerStack.AddComponentParameter(17, "ValueChanged", EventCallback.Factory.Create<string>(this, value => SerialKey = value));
                innerStack.AddComponentParameter(18, "ValueExpression", (Expression<Func<string?>>)(() => SerialKey));
                innerStack.CloseComponent();

                innerStack.OpenComponent<BitButton>(20);
                innerStack.AddComponentParameter(21, "IsLoading", isLoading);
                innerStack.AddComponentParameter(22, "ButtonType", (BitButtonType?)BitButtonType.Submit);
                // The click handler passes ActivateSerialKey through WrapHandled before creating
                // the callback.
                innerStack.AddComponentParameter(23, "OnClick", EventCallback.Factory.Create<bool>(this, WrapHandled(ActivateSerialKey)));
                innerStack.AddComponentParameter(24, "Title", (string)Localizer["Activate"]);
                innerStack.AddAttribute(25, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    buttonBuilder.AddContent(26, (string)Localizer["Activate"]);
                }));
                innerStack.CloseComponent();
            }));
            outerStack.CloseComponent();

            outerStack.OpenElement(27, "br");
            outerStack.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<BitDialog>(29);
        builder.AddComponentParameter(30, "Message", dlgMsg);
        builder.AddComponentParameter(31, "Title", dlgTitle);
        builder.AddComponentParameter(32, "IsOpen", isDlgOpen);
        // Writing the closed state back into isDlgOpen keeps the next render from passing IsOpen
        // as true again.
        builder.AddComponentParameter(33, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => isDlgOpen = value));
        builder.CloseComponent();
    }
}
