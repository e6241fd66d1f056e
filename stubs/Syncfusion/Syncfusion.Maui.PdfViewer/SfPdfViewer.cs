// Stand-in for the Syncfusion.Maui.PdfViewer package (not served here), written from its caller in
// Welsatro.Client.Maui (Pages/ShowPdfPage.xaml[.cs]). No renderer is rebuilt: the PDF given as
// DocumentSource (a Stream or bytes) is shown by the platform web view's own PDF view.
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer;

public enum ZoomMode { Default, FitToWidth }

public class SfPdfViewer : ContentView
{
    private object? documentSource;

    public bool EnableTextSelection { get; set; } = true;

    public bool ShowToolbars { get; set; } = true;

    public ZoomMode ZoomMode { get; set; }

    /// <summary>The PDF to show, as a Stream (read from its start) or a byte array; null clears the view.</summary>
    public object? DocumentSource
    {
        get => documentSource;
        set
        {
            documentSource = value;
            byte[]? pdf = value as byte[];
            if (value is Stream stream)
            {
                if (stream.CanSeek) stream.Position = 0;
                using var copy = new MemoryStream();
                stream.CopyTo(copy);
                pdf = copy.ToArray();
            }
            Content = pdf is null ? null : new WebView
            {
                Source = "data:application/pdf;base64," + Convert.ToBase64String(pdf) + (ShowToolbars ? "" : "#toolbar=0")
            };
        }
    }
}
