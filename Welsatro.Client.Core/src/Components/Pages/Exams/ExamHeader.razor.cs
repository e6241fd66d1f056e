/*
 * Counts an exam's remaining time down once per second and shows it as hours, minutes and seconds.
 * Initialization copies the duration parameter into the counter, formats the first label and
 * starts a timer. The timer's ticks run off the render thread, so each tick passes re-rendering
 * and the UpdateTime callback back through InvokeAsync. When the counter is already at zero, a
 * tick stops the timer and raises OnSubmitButtonClick. A section timer label arrives through a
 * "SECTION_TIMER" subscription, and disposal detaches both the tick handler and that subscription.
 */
using System.Timers;
using Microsoft.JSInterop;

namespace Welsatro.Client.Core.Components.Pages.Exams;

public partial class ExamHeader : AppComponentBase
{
    /// <summary>
    /// Seconds remaining; GetElapsedTime returns it, and UpdateTime receives it after every tick.
    /// </summary>
    private int counter = 60;

    [Parameter]
    public int TotalQuestions { get; set; }

    [Parameter]
    public int CurrentQuestionIndex { get; set; }

    [Parameter]
    public EventCallback OnToggleMenu { get; set; }

    private string timerString = string.Empty;

    [Parameter]
    public int ExamDurationInSeconds { get; set; }

    [AutoInject] private IBitDeviceCoordinator deviceCoordinator;

    [Inject] private NavigationManager Navigation { get; set; } = default!;

    [Parameter] public string ExamDisplayName { get; set; } = string.Empty;

    private bool disposed;
    private string? device;

    private System.TimeSpan ExamDuration;

    private string sectionTimerStr = null;

    protected override async Task OnInitAsync()
    {


        device = await deviceCoordinator.GetPlatformNameAsync();
        counter = ExamDurationInSeconds;
        ExamDuration = TimeSpan.FromSeconds(ExamDurationInSeconds);

        // Set the timer text with hours, minutes, and seconds
        timerString = $"{ExamDuration.Hours:D2}h : {ExamDuration.Minutes:D2}m : {ExamDuration.Seconds:D2}s";

        StartTimer();

        pubSubDispose = PubSubService.Subscribe("SECTION_TIMER", async e =>
        {
            sectionTimerStr = (string)e!;
        });
        await base.OnInitAsync();

    }

    private async Task ToggleMenu()
    {
        await OnToggleMenu.InvokeAsync();
    }

    [Parameter]
    public EventCallback OnSubmitButtonClick { get; set; }

    [Parameter]
    public EventCallback<int> UpdateTime { get; set; }

    Action? pubSubDispose;


    private System.Timers.Timer? examTimer;




    public void StartTimer()
    {
        examTimer = new System.Timers.Timer(TimeSpan.FromSeconds(1));
        examTimer.Elapsed += CountDownTimer;
        examTimer.Enabled = true;
        examTimer.Start();

    }

    private void CountDownTimer(Object? sender, ElapsedEventArgs e)
    {
        // A tick at zero does not decrement; it stops further ticks and submits, so submission
        // comes one second after the label first reads zero.
        if (counter > 0)
        {
            counter--;
        }
        else
        {
            examTimer.Enabled = false;
            _ = InvokeAsync(() => OnSubmitButtonClick.InvokeAsync());
        }

        ExamDuration = TimeSpan.FromSeconds(counter);
        timerString = $"{ExamDuration.Hours:D2}h : {ExamDuration.Minutes:D2}m : {ExamDuration.Seconds:D2}s";

        _ = InvokeAsync(() => {
            StateHasChanged(); UpdateTime.InvokeAsync(counter);
        });

    }

    protected override async ValueTask DisposeAsync(bool disposing)
    {
        await base.DisposeAsync(disposing);

        // Cleanup runs once, and only on explicit disposal.
        if (disposed || disposing is false) return;

        if (examTimer is not null)
        {
            examTimer.Elapsed -= CountDownTimer;
            examTimer.Dispose();
        }


        pubSubDispose?.Invoke();

        disposed = true;
    }

    public int GetElapsedTime()
    {
        return counter;
    }
    public System.Timers.Timer GetTimer
    {
        get => examTimer;
    }

    private async Task GoBack()
    {
        // Outside a browser, this announces the close and steps back in history; in a browser, it
        // goes to the course list.
        if (device != "browser")
        {
            PubSubService.Publish("CLOSE_EXAM");
            await this.JSRuntime.InvokeVoidAsync("history.back");
        }
        else
        {
            NavigationManager.NavigateTo("/my-courses");
        }
    }



}
