/*
 * Loads a PDF into the Syncfusion viewer after the first render, once the @ref field points at the
 * rendered viewer. The source is picked in order: a Stream passed by the caller, then
 * AppConstants.LocalFilePath, which is fetched from S3 when it parses to a non-empty key and
 * otherwise given to the viewer as a path. After loading it publishes screen protection and
 * logging messages, and disposal reverses them once and disposes the viewer.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Amazon.S3;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Shared;
using Welsatro.Shared.Dtos.Helpers;

namespace Welsatro.Client.Core.Components.Pages.Players;

public partial class PdfViewer : AppComponentBase
{
    [AutoInject] IAmazonS3 amazonS3;
    
    private bool _disposed;
    private Syncfusion.Blazor.SfPdfViewer.SfPdfViewer2? sfPdfViewer;

    [Parameter] public string? DocumentPath { get; set; }

    [Parameter] public EventCallback OnToggleSidebarClick { get; set; }
    
    [Parameter] public MemoryStream? Stream { get; set; }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();
    }


    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            if (Stream is not null)
            {
                MemoryStream stream = Stream;
                // ToArray copies the whole buffer whatever the stream's position, so a stream
                // already read to its end still yields every byte, and the data URI lets the
                // viewer load without a request.
                byte[] binaryData = stream.ToArray();
                var base64Pdf = Convert.ToBase64String(binaryData);
                sfPdfViewer!.DocumentPath = "data:application/pdf;base64," + base64Pdf;
                
            }
            // Load a PDF file from a URL
            else if (AppConstants.LocalFilePath is not null)
            {
                (string Scheme, string Bucket, string Key) test = await Welsatro.Shared.Dtos.Helpers.Utility.ParseS3CompatibleUrl(AppConstants.LocalFilePath);
                
                // When parsing yields no key, the path goes to the viewer directly as a link.
                if (!string.IsNullOrEmpty(test.Key))
                {
                    var request = new Amazon.S3.Model.GetObjectRequest
                    {
                        BucketName = test.Bucket,
                        Key = test.Key
                    };
                    // The body is copied into memory before the response is disposed, so the
                    // viewer reads a stream that outlives the S3 response.
                    using (Amazon.S3.Model.GetObjectResponse response = await amazonS3.GetObjectAsync(request))
                    {
                        MemoryStream memoryStream = new();
                        await response.ResponseStream.CopyToAsync(memoryStream);
                        
                        await sfPdfViewer!.LoadAsync(memoryStream, null);
                    }
 

                }
                else
                {
                    sfPdfViewer!.DocumentPath = AppConstants.LocalFilePath;
                }
                
            }
            
            PubSubService.Publish("PROTECT_SCREEN", true, false);
            PubSubService.Publish("LOG_CONTENT", null, false);
        }
        await base.OnAfterRenderAsync(firstRender);
    }

    protected override async ValueTask DisposeAsync(bool disposing)
    {
        if (_disposed) return;
        _disposed = true;

        PubSubService.Publish("PROTECT_SCREEN", false, false);
        PubSubService.Publish("STOP_LOGGING", "stop_logging", false);
        sfPdfViewer!.Dispose();
        await base.DisposeAsync(disposing);
    }

}
