using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Resources;

namespace Welsatro.Client.Core.Components;

/// <summary>
/// Base of the app's components: the services they share, a cancellation token that ends with the
/// component, and a life cycle (OnInitAsync, OnParamsSetAsync, OnAfterFirstRenderAsync,
/// DisposeAsync(bool)) whose faults go to the exception handler.
/// </summary>
public abstract partial class AppComponentBase : ComponentBase, IAsyncDisposable
{
    [Inject] protected IServiceProvider ServiceProvider { get; set; } = default!;
    [Inject] protected IStringLocalizer<AppStrings> Localizer { get; set; } = default!;
    [Inject] protected NavigationManager NavigationManager { get; set; } = default!;
    [Inject] protected IJSRuntime JSRuntime { get; set; } = default!;
    [Inject] protected IExceptionHandler ExceptionHandler { get; set; } = default!;
    [Inject] protected PubSubService PubSubService { get; set; } = default!;
    [Inject] protected AuthenticationManager AuthManager { get; set; } = default!;
    [Inject] protected IAuthTokenProvider AuthTokenProvider { get; set; } = default!;
    [Inject] protected IStorageService StorageService { get; set; } = default!;
    [Inject] protected HttpClient HttpClient { get; set; } = default!;
    [Inject] protected CultureInfoManager CultureInfoManager { get; set; } = default!;

    [CascadingParameter] protected Task<AuthenticationState> AuthenticationStateTask { get; set; } = default!;

    protected PubSubService Mediator => PubSubService;
    protected PubSubService Observer => PubSubService;

    /// <summary>
    /// True while the component runs without an interactive renderer.
    /// </summary>
    protected bool InPrerenderSession => RendererInfo.IsInteractive is false;

    private readonly CancellationTokenSource cts = new();
    protected CancellationToken CurrentCancellationToken => cts.Token;

    protected sealed override async Task OnInitializedAsync()
    {
        AutoInjectAttribute.Fill(this, ServiceProvider);
        await WrapHandled(OnInitAsync)();
    }

    protected sealed override Task OnParametersSetAsync() => WrapHandled(OnParamsSetAsync)();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            await WrapHandled(OnAfterFirstRenderAsync)();
        }
    }

    protected virtual Task OnInitAsync() => Task.CompletedTask;
    protected virtual Task OnParamsSetAsync() => Task.CompletedTask;
    protected virtual Task OnAfterFirstRenderAsync() => Task.CompletedTask;

    /// <summary>
    /// The action as a handler whose faults go to the exception handler; a cancelled task ends quietly.
    /// </summary>
    protected Func<Task> WrapHandled(Func<Task> func) => async () =>
    {
        try
        {
            await func();
        }
        catch (OperationCanceledException) when (cts.IsCancellationRequested)
        {
        }
        catch (Exception exp)
        {
            ExceptionHandler.Handle(exp);
        }
    };

    public async ValueTask DisposeAsync()
    {
        await DisposeAsync(true);
        GC.SuppressFinalize(this);
    }

    protected virtual ValueTask DisposeAsync(bool disposing)
    {
        if (disposing)
        {
            cts.Cancel();
            cts.Dispose();
        }
        return ValueTask.CompletedTask;
    }
}
