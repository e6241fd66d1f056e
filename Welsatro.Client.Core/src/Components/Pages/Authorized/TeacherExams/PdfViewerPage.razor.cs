/*
 * Shows a PDF in the browser with drawing and annotation tools, through the `pdfViewerInterop`
 * JavaScript object. The document comes either from the in-memory `Stream` parameter or from
 * S3-compatible storage. Files downloaded from storage are cached in a local downloads folder,
 * next to a JSON annotations file of the same name. After the first render,
 * `OnAfterFirstRenderAsync` creates the .NET reference, resolves the local paths and downloads any
 * missing files. It then calls `RenderPdf`, which sends the PDF to JavaScript as base64 and then
 * imports the annotations. Errors set shared dialog fields that the render tree shows in a
 * `BitDialog`, and the `isDisposed` flag stops pending async steps once `DisposeAsync` has
 * started.
 */
using Amazon.S3;
using Amazon.S3.Model;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.JSInterop;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Helpers;
using Welsatro.Shared;
using System.Runtime.CompilerServices;
using GetObjectRequest = Amazon.S3.Model.GetObjectRequest;
using Path = System.IO.Path;

namespace Welsatro.Client.Core.Components.Pages.Authorized.TeacherExams;

[Authorize]
[Route("/pdfpage")]
public partial class PdfViewerPage : AppComponentBase
{
    [AutoInject] private IAmazonS3 amazonS3 = default!;
    [AutoInject] public IDbContextFactory<OfflineDbContext> OfflineContextFactory { get; set; } = default!;

    [Parameter] public string? DocumentPath { get; set; }
    [Parameter] public EventCallback OnToggleSidebarClick { get; set; }

    // Flag to track if this component has been disposed
    private bool isDisposed;

    // Dialog-related fields
    bool isDialogOpen;
    /// <summary>
    /// The dialog title and text stay null until `ShowError` fills them. They reach the screen only
    /// on the next render.
    /// </summary>
    string? dialogTitle;
    string? dialogDescription;

    /// <summary>
    /// Set only on the storage path, by changing the PDF path's extension to `.json`. It stays null
    /// when the PDF comes from `Stream`, so `ImportAnnotations` then returns without importing
    /// anything.
    /// </summary>
    string? annotationsFilePath;
    string? pdfFilePath;
    /// <summary>
    /// Handed to every JavaScript viewer initialisation so the script can call back into this
    /// instance. It is created once per first render and disposed in `DisposeAsync`.
    /// </summary>
    DotNetObjectReference<PdfViewerPage>? dotNetHelper;
    PublisherWiseExamAttempt examAttempt = default!;

    (string? EndpointUrl, string BucketName, string Key) config;

    // Flag to track if viewer is initialized
    private bool isInitialized;

    /// <summary>
    /// Starts true so the loading overlay shows from the first render. It is cleared after the
    /// render attempt on each path, even when that attempt failed.
    /// </summary>
    private bool isLoading = true;

    /// <summary>
    /// Added as a bare attribute on every element, including those inside the raw markup strings,
    /// so that the component's scoped styles match them.
    /// </summary>
    private const string CssScope = "b-uib8ihdooj";

    /// <summary>
    /// Inserted as raw markup rather than built as render-tree elements. The element ids here are
    /// plain HTML that the JavaScript viewer looks up for itself.
    /// </summary>
    private const string ToolbarMarkup =
        $"<div class=\"toolbar\" style=\"display: none;\" {CssScope}>" +
        $"<div class=\"toolbar-section annotation-tools\" {CssScope}>" +
        $"<button data-mode=\"cursor\" class=\"toolbar-button active\" {CssScope}>👆</button>\n" +
        $"<button data-mode=\"pen\" class=\"toolbar-button\" aria-label=\"Pen\" {CssScope}>✒\uFE0F</button>\n" +
        $"<button data-mode=\"line\" class=\"toolbar-button\" {CssScope}>📏</button>\n" +
        $"<button data-mode=\"rect\" class=\"toolbar-button\" {CssScope}>🟥</button>\n" +
        $"<button data-mode=\"circle\" class=\"toolbar-button\" {CssScope}>🔵</button>\n" +
        $"<button data-mode=\"text\" class=\"toolbar-button\" {CssScope}>🔤</button>\n" +
        $"<button data-mode=\"eraser\" class=\"toolbar-button\" {CssScope}>🧹</button>" +
        "</div>\n" +
        $"<div class=\"toolbar-section page-counter-container\" {CssScope}><span id=\"pageCounter\" class=\"page-counter\" {CssScope}></span></div>\n" +
        $"<div class=\"toolbar-section toolbar-actions\" {CssScope}>" +
        $"<button id=\"toggleTouchMode\" class=\"toolbar-button\" {CssScope}>✏\uFE0F</button>\n" +
        $"<button type=\"button\" id=\"toggleEvaluationPanel\" title=\"Toggle Evaluation Panel\" {CssScope}>\n☰\n</button>\n" +
        $"<div class=\"dropdown\" {CssScope}>" +
        $"<button class=\"dropdown-toggle toolbar-button\" {CssScope}>⋮</button>\n" +
        $"<div class=\"dropdown-menu\" {CssScope}>" +
        $"<div class=\"dropdown-item\" {CssScope}><label {CssScope}>Color</label>\n" +
        $"<input type=\"color\" id=\"colorPicker\" value=\"#ff0000\" {CssScope}></div>\n" +
        $"<div class=\"dropdown-item\" {CssScope}><label {CssScope}>Width</label>\n" +
        $"<select id=\"widthPicker\" class=\"width-picker\" {CssScope}>" +
        $"<option value=\"1\" {CssScope}>1px</option>\n" +
        $"<option value=\"2\" selected {CssScope}>2px</option>\n" +
        $"<option value=\"3\" {CssScope}>3px</option>\n" +
        $"<option value=\"5\" {CssScope}>5px</option>\n" +
        $"<option value=\"8\" {CssScope}>8px</option>" +
        "</select></div>\n" +
        $"<div class=\"dropdown-divider\" {CssScope}></div>\n" +
        $"<button id=\"clearAnnotations\" class=\"dropdown-button\" {CssScope}>Clear</button>\n" +
        $"<button id=\"exportAnnotations\" class=\"dropdown-button\" {CssScope}>Export</button>\n" +
        $"<button id=\"importAnnotations\" class=\"dropdown-button\" {CssScope}>Import</button>" +
        "</div></div></div></div>\n";

    /// <summary>
    /// `viewerContainer` and `viewer` are the ids passed to `pdfViewerInterop.initialize*` in
    /// `RenderPdf`. Renaming them in only one place leaves the viewer without its host elements.
    /// </summary>
    private const string ViewerMarkup =
        $"<div id=\"viewerContainer\" class=\"viewer-container\" {CssScope}><div id=\"viewer\" class=\"pdf-viewer\" {CssScope}></div></div>\n" +
        $"<input type=\"file\" id=\"importFile\" style=\"display: none;\" accept=\".json\" {CssScope}>";

    /// <summary>
    /// When set, this stream is rendered directly and storage is not contacted. `DisposeAsync`
    /// disposes it, so the caller should not reuse it afterwards.
    /// </summary>
    [Parameter] public System.IO.MemoryStream? Stream { get; set; }

    /// <summary>
    /// Each element gets a fixed sequence number. Blazor's diffing relies on these numbers staying
    /// the same between renders, so new elements need new unused numbers rather than renumbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, "Pdf Viewer")));
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "page-container");
        builder.AddAttribute(5, "style", "max-width: 100%; width: 100%;");
        builder.AddAttribute(6, CssScope);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "pdf-viewer-container");
        builder.AddAttribute(9, "style", "max-width: 100%; width: 100%; position: relative;");
        builder.AddAttribute(10, CssScope);

        builder.OpenComponent<LoadingOverlay>(11);
        builder.AddComponentParameter(12, "IsVisible", isLoading);
        builder.AddComponentParameter(13, "Message", "Loading PDF. Please wait...");
        builder.CloseComponent();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "back-button-container");
        builder.AddAttribute(16, CssScope);
        builder.OpenElement(17, "button");
        builder.AddAttribute(18, "class", "back-button");
        builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Back));
        builder.AddAttribute(20, "title", "Go Back");
        builder.AddAttribute(21, CssScope);
        builder.AddContent(22, "← Back");
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(23, ToolbarMarkup);
        builder.AddMarkupContent(24, ViewerMarkup);

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<BitDialog>(25);
        builder.AddComponentParameter(26, "Message", dialogDescription);
        builder.AddComponentParameter(27, "Title", dialogTitle);
        builder.AddComponentParameter(28, "Style", "z-index:100000");
        builder.AddComponentParameter(29, "IsOpen", isDialogOpen);
        // Writes the dialog's open state back into `isDialogOpen`, so closing the dialog in the UI
        // stays closed on later renders.
        builder.AddComponentParameter(30, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { isDialogOpen = value; }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Once the viewer is initialised, later calls return at once, which makes a repeated call a
    /// no-op. With `isBase64` set and an empty string, the PDF is read from `pdfFilePath`. When
    /// that file is absent, the method returns quietly and the overlay is simply cleared by the
    /// caller.
    /// </summary>
    async Task RenderPdf(bool isBase64, string base64String = "")
    {
        if (isDisposed || isInitialized)
        {
            return;
        }

        try
        {
            if (isBase64)
            {
                if (String.IsNullOrEmpty(base64String))
                {
                    // Verify the file exists before trying to read it
                    if (string.IsNullOrEmpty(pdfFilePath) || !File.Exists(pdfFilePath))
                    {
                        return;
                    }
                    byte[] bytes = File.ReadAllBytes(pdfFilePath);
                    base64String = Convert.ToBase64String(bytes);
                }

                // `isInitialized` is set only after this call succeeds. `DisposeAsync` uses it to
                // decide whether `pdfViewerInterop.dispose` must be called.
                await JSRuntime.InvokeVoidAsync("pdfViewerInterop.initializeFromBase64", dotNetHelper, "viewerContainer", "viewer", base64String);
                isInitialized = true;
                // Annotations are imported only after the viewer exists, because they are handed
                // to the same JavaScript viewer.
                await ImportAnnotations();
            }
            else
            {
                await JSRuntime.InvokeVoidAsync("pdfViewerInterop.initialize", dotNetHelper, "viewerContainer", "viewer", AppConstants.LocalFilePath);
                isInitialized = true;
            }

            StateHasChanged();
            await JSRuntime.InvokeVoidAsync("pdfViewerInterop.setAnnotationMode", "cursor");
        }
        catch (JSException ex)
        {
            // Resetting the flag lets a later `RenderPdf` call try again. The error dialog becomes
            // visible when the caller next calls `StateHasChanged`.
            isInitialized = false;
            ShowError(ex.Message);
        }
        catch (Exception ex)
        {
            isInitialized = false;
            ShowError(ex.Message);
        }
    }

    private void ShowError(string message)
    {
        dialogTitle = "Error";
        dialogDescription = message;
        isDialogOpen = true;
    }

    /// <summary>
    /// Reads the cached JSON and passes it to the viewer unchanged. Files that are missing, empty
    /// or whitespace-only are skipped, and read or interop failures are ignored, so the PDF stays
    /// shown without annotations.
    /// </summary>
    protected async Task ImportAnnotations()
    {
        if (isDisposed)
        {
            return;
        }

        // Verify the annotations file exists
        if (string.IsNullOrEmpty(annotationsFilePath) || !File.Exists(annotationsFilePath))
        {
            return;
        }

        try
        {
            string annotationsJson = await File.ReadAllTextAsync(annotationsFilePath);
            if (!string.IsNullOrWhiteSpace(annotationsJson))
            {
                await JSRuntime.InvokeVoidAsync("pdfViewerInterop.importAnnotations", annotationsJson);
            }
        }
        catch (Exception)
        {
        }
    }

    [JSInvokable]
    public void UpdatePageInfo(int currentPage, int totalPages)
    {
    }
    /// <summary>
    /// The steps run in a fixed order. The paths must be resolved and the files downloaded before
    /// `RenderPdf`, because `RenderPdf` reads from `pdfFilePath` and `annotationsFilePath`.
    /// </summary>
    protected override async Task OnAfterFirstRenderAsync()
    {
        if (isDisposed)
        {
            return;
        }

        try
        {
            dotNetHelper = DotNetObjectReference.Create(this);

            if (Stream != null)
            {
                // The whole stream is copied to an array, so `Stream`'s position does not matter.
                string base64String1 = Convert.ToBase64String(Stream.ToArray());
                await RenderPdf(true, base64String1);

                if (!isDisposed)
                {
                    isLoading = false;
                    StateHasChanged();
                }
                return;
            }

            try
            {
                config = await Utility.ParseS3CompatibleUrl(AppConstants.LocalFilePath);
                // The object key becomes a relative path under the downloads folder. For example,
                // key `exams/a.pdf` gives `<downloads>/exams/a.pdf` and annotations
                // `<downloads>/exams/a.json`.
                pdfFilePath = Path.Combine(AppConstants.DownloadsFolder, config.Key);
                annotationsFilePath = Path.ChangeExtension(pdfFilePath, ".json");

                // Create directory safely
                Directory.CreateDirectory(Path.GetDirectoryName(pdfFilePath)!);

                if (!string.IsNullOrEmpty(config.Key))
                {
                    try
                    {
                        // Download PDF if not exists
                        if (!File.Exists(pdfFilePath))
                        {
                            var pdfRequest = new GetObjectRequest
                            {
                                BucketName = config.BucketName,
                                Key = config.Key
                            };

                            var pdfResponse = await amazonS3.GetObjectAsync(pdfRequest);
                            await SaveStreamToFileAsync(pdfResponse.ResponseStream, pdfFilePath);
                        }

                        // Download annotations if available
                        if (!File.Exists(annotationsFilePath))
                        {
                            var annotationsRequest = new GetObjectRequest
                            {
                                BucketName = config.BucketName,
                                Key = config.Key.Replace("pdf", "json")
                            };

                            try
                            {
                                var annotationsResponse = await amazonS3.GetObjectAsync(annotationsRequest);
                                await SaveStreamToFileAsync(annotationsResponse.ResponseStream, annotationsFilePath);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Download failures only set the dialog. Execution still reaches
                        // `RenderPdf`, which can fall back to a PDF already cached on disk.
                        ShowError(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }

            if (!isDisposed)
            {
                await RenderPdf(true);

                if (!isDisposed)
                {
                    isLoading = false;
                    StateHasChanged();
                }

                // Published after the render attempt, even when it failed, because `RenderPdf`
                // catches its own errors.
                PubSubService.Publish("PROTECT_SCREEN", true, false);
            }
        }
        catch (Exception)
        {
            if (!isDisposed)
            {
                isLoading = false;
                StateHasChanged();
            }
        }
        finally { await base.OnAfterFirstRenderAsync(); }
    }

    /// <summary>
    /// Takes ownership of `inputStream` and always disposes it. If the component is already
    /// disposed, nothing is written.
    /// </summary>
    private async Task SaveStreamToFileAsync(Stream inputStream, string filePath)
    {
        if (isDisposed)
        {
            inputStream?.Dispose();
            return;
        }

        try
        {
            using (var outputStream = File.Create(filePath))
            {
                await inputStream.CopyToAsync(outputStream);
                await outputStream.FlushAsync();
            }
        }
        catch (Exception)
        {
            if (File.Exists(filePath))
            {
                // A partly written file is deleted, so that a later visit's `File.Exists` check
                // does not treat a truncated PDF as cached. The rethrow lets the caller show the
                // error.
                File.Delete(filePath);
            }
            throw;
        }
        finally
        {
            inputStream?.Dispose();
            if (!isDisposed)
            {
                // `InvokeAsync` marshals the re-render onto the renderer's dispatcher after the
                // await.
                await InvokeAsync(() =>
                {
                    StateHasChanged();
                });
            }
        }
    }

    /// <summary>
    /// Navigates back in the browser history. Any interop failure is ignored, for example when the
    /// JavaScript runtime is no longer available.
    /// </summary>
    public async Task Back()
    {
        if (!isDisposed)
        {
            try
            {
                await JSRuntime.InvokeVoidAsync("history.back");
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// `isDisposed` is set before any await, so steps that are still running see it and stop. A
    /// second call returns at once.
    /// </summary>
    protected override async ValueTask DisposeAsync(bool disposing)
    {
        if (isDisposed) return;

        isDisposed = true;

        if (disposing)
        {
            // Clean up JS interop
            try
            {
                if (isInitialized)
                {
                    await JSRuntime.InvokeVoidAsync("pdfViewerInterop.dispose");
                }
            }
            catch (Exception)
            {
            }

            // Disposing the reference stops the JavaScript code from calling back into this
            // disposed instance.
            dotNetHelper?.Dispose();
            dotNetHelper = null;

            // Clean up stream
            Stream?.Dispose();
        }

        await base.DisposeAsync(disposing);
    }
}
