using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using WebViewHost;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;

namespace Welsatro.Client.Core.Tests;

/// <summary>The stand-in host's part in a browser tab: the host windows' messages and the open-file dialog.</summary>
public sealed class HostWindowTests : BunitContext
{
    private readonly string folder = Directory.CreateTempSubdirectory("host-window-").FullName;

    public HostWindowTests()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddWebViewHostServices(new ConfigurationBuilder().AddClientConfigurations()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["AppDataFolder"] = folder }).Build());
        Services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<AuthenticationManager>());   // over bUnit's placeholder
        AppConstants.DownloadsFolder = Path.Combine(folder, "Downloads");
    }

    [Fact]
    public async Task The_messages_of_the_host_windows_show_their_pages_in_the_tab()
    {
        var window = Render<HostWindow>();
        var pubSub = Services.GetRequiredService<PubSubService>();
        var navigation = Services.GetRequiredService<NavigationManager>();
        var (examId, attemptId) = (Guid.NewGuid(), Guid.NewGuid());
        var startedAt = navigation.Uri;

        pubSub.Publish("START_EXAM", examId);
        await Task.Delay(1000);   // the page's own step back settles first
        Assert.EndsWith($"/exam/{examId}", navigation.Uri);
        pubSub.Publish("FINISH_EXAM", attemptId);
        Assert.EndsWith($"/exam-result/{attemptId}", navigation.Uri);
        pubSub.Publish("EXAM_DETAILS", attemptId);
        Assert.EndsWith($"/detailedreport/{attemptId}", navigation.Uri);
        pubSub.Publish("BACK_TO_EXAM_REPORT", attemptId);
        Assert.EndsWith($"/exam-result/{attemptId}", navigation.Uri);
        pubSub.Publish("CLOSE_EXAM");
        navigation.NavigateTo($"exam/{examId}");   // the page's own step back
        await Task.Delay(1000);
        Assert.Equal(startedAt, navigation.Uri);

        var lesson = Path.Combine(AppConstants.DownloadsFolder, "Physics: Motion", "motion-lesson.html");
        pubSub.Publish("SHOW_NATIVE_WEB_VIEWER", new[] { lesson, "Link" });
        window.WaitForAssertion(() => Assert.Equal("downloads/Physics%3A%20Motion/motion-lesson.html", window.Find(".host-window iframe").GetAttribute("src")));

        var notes = Path.Combine(AppConstants.DownloadsFolder, "notes.pdf");
        Directory.CreateDirectory(AppConstants.DownloadsFolder);
        File.WriteAllText(notes, "%PDF-1.4");
        pubSub.Publish("SHOW_NATIVE_PDF_VIEWER", notes);
        window.WaitForAssertion(() => Assert.StartsWith("data:application/pdf;base64,JVBERi0xLjQ=", window.Find(".host-window iframe").GetAttribute("src")));
    }

    [Fact]
    public async Task The_open_file_dialog_gives_the_chosen_file_saved_on_the_host()
    {
        var window = Render<HostWindow>();
        var filePicker = Services.GetRequiredService<IFilePickerService>();

        var picking = filePicker.GetFileAsync("Choose answer sheet", "Pdf files (*.pdf)|*.pdf");
        window.WaitForAssertion(() => Assert.Equal(".pdf", window.Find("input[type=file]").GetAttribute("accept")));
        JSInterop.VerifyInvoke("hostWindow.openFileChooser");
        window.FindComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("%PDF-1.4 answers", "sheet.pdf"));
        var picked = await picking.WaitAsync(TimeSpan.FromSeconds(5));

        Assert.Equal("sheet.pdf", picked!.FileName);
        Assert.Equal("%PDF-1.4 answers", File.ReadAllText(picked.FilePath));

        picking = filePicker.GetFileAsync("Choose answer sheet", "Pdf files (*.pdf)|*.pdf");
        window.WaitForAssertion(() => window.Find(".host-file-dialog button").Click());
        Assert.Equal("", (await picking.WaitAsync(TimeSpan.FromSeconds(5)))!.FilePath);
        Assert.Empty(window.FindAll("input[type=file]"));
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(folder, true);
    }
}
