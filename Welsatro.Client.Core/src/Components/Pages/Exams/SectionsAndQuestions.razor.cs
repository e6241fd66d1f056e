/*
 * Runs the question panel's section countdowns and moves the candidate between sections. On init
 * it makes one accordion placeholder per section and a formatted time for each timed section, then
 * starts a one-second timer for the current section. Each tick lowers counter. At zero the section
 * is dropped from SectionTimes, its questions are disabled, and control jumps to the next section
 * through GoToQuestionClick, which restarts the timer. Remaining seconds are written to
 * OfflineDbContext when the section changes and on dispose, so a reload resumes from them.
 */
using Microsoft.AspNetCore.Components;
using System.Linq;
using Welsatro.Shared.Dtos.Exams;
using Bit.BlazorUI;
using System.Timers;
using System;
using Welsatro.Client.Core.Data;
using Microsoft.EntityFrameworkCore;

namespace Welsatro.Client.Core.Components.Pages.Exams;

public partial class SectionsAndQuestions
{
    [Parameter] public int TotalNumberOfQuestions { get; set; }
    [Parameter] public bool HasSections { get; set; }
    [Parameter] public Dictionary<ExamSectionDto, int>? SectionWiseQuestionsCount { get; set; } = default!;
    [Parameter] public List<ExamSetDto>? QuestionSet { get; set; }
    [Parameter] public EventCallback<int> OnGoToQuestion { get; set; }
    [Parameter] public EventCallback OnLoad { get; set; }
    [Parameter] public bool DisableOuestions { get; set; } = false;
    [Parameter] public bool DisableSections { get; set; } = false;

    [Parameter] public int CurrentQuestion { get; set; } = 0;

    private List<BitAccordion> _sections = new List<BitAccordion>();
    /// <summary>
    /// Timed sections that still have time; an entry is removed when its section expires or is left
    /// under the rules in StartSectionTimer.
    /// </summary>
    private Dictionary<int, string>? SectionTimes { get; set; }
    
    [AutoInject] IDbContextFactory<OfflineDbContext> dbContextFactory = default!;

    /// <summary>
    /// Display strings for every timed section, updated each tick; the markup reads them by
    /// position alongside the timed keys.
    /// </summary>
    private Dictionary<int, string>? SectionTimes1 { get; set; }

    private IEnumerable<ExamSetDto>? currentSet;

    protected override async Task OnInitAsync()
    {
        if (HasSections is true)
        {
            SectionTimes = new Dictionary<int, string>();
            // The array only sets the list length; the loop then replaces its null entries.
            _sections = new BitAccordion[SectionWiseQuestionsCount!.Keys.Count].ToList();
            for (int i = 0; i < _sections.Count; i++)
            {
                _sections[i] = new BitAccordion();
            }
            foreach (var item in SectionWiseQuestionsCount.Keys)
            {
                if (Convert.ToBoolean(item.IsTimed))
                {
                    // Seconds become the accordion description, e.g. a SectionDuration of 5400
                    // gives "01:30:00".
                    SectionTimes!.Add(item.Id, TimeSpan.FromSeconds(Convert.ToDouble(item.SectionDuration)).ToString(@"hh\:mm\:ss"));
                }
            }
            if (SectionTimes.Count > 0)
            {
                // A separate copy, so removing expired sections from SectionTimes leaves their
                // display strings in place.
                SectionTimes1 = new Dictionary<int, string>(SectionTimes!);
                await StartSectionTimer();
            }
            
            await OnLoad.InvokeAsync();

        }
        await base.OnInitAsync();
    }
    public async Task GoToQuestionClick(int questionIndex)
    {
        if (HasSections is true && questionIndex > 0)
        {
            // The button number is one-based and QuestionIndex is zero-based, so clicking 3
            // selects QuestionIndex 2.
            CurrentQuestion = questionIndex-1;
            ExamSetDto question = QuestionSet!.Single(q => q.QuestionIndex == CurrentQuestion);
            // The timer restarts only when a section is already running, the target question lies
            // in another section, and that section still has time.
            if (currentSection is not 0 && question.ExamSectionId != currentSection && SectionTimes!.ContainsKey(question.ExamSectionId.GetValueOrDefault()))
            {
                if (sectionTimer is not null)
                {
                    sectionTimer.Stop();
                }
                await StartSectionTimer(true);
            }
            else if (question.ExamSectionId != currentSection && sectionTimer is not null)
            {
                sectionTimer.Stop();
            }
            DisablePanel(questionIndex);
        }
        await OnGoToQuestion.InvokeAsync(questionIndex);
    }
    public List<BitAccordion> GetSectionsView()
    {
        return _sections;
    }

    public int GetCurrentSection()
    {
        return currentSection;
    }

    public System.Timers.Timer? GetSectionTimer
    {
        get { return sectionTimer; }
    }

    #region SectionTimer

    /// <summary>
    /// Each instance of this component has its own timer.
    /// </summary>
    private System.Timers.Timer? sectionTimer;
    /// <summary>
    /// Remaining seconds of the running section.
    /// </summary>
    private int counter;
    /// <summary>
    /// Id of the running section; 0 until a timer first starts.
    /// </summary>
    private int currentSection;
    public async Task StartSectionTimer(bool sectionChanged = false)
    {
        await using OfflineDbContext dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        // This local shadows the field, so this.currentSection still holds the id of the section
        // being left. It picks the section flagged IsCurrent, or else the first key.
        var currentSection = SectionWiseQuestionsCount!.Keys.Any(s => s.IsCurrent == 1) ? SectionWiseQuestionsCount.Keys.Single(es => es.IsCurrent == 1) : SectionWiseQuestionsCount.Keys.First();
        if (sectionChanged)
        {
            // Stores the leaving section's remaining seconds and clears its current flag.
            currentSection!.IsCurrent = 0;
            currentSection.SectionDuration = counter;

            dbContext.Update(currentSection);
            dbContext.SaveChanges();
            // With DisableSections a section that still had time is removed so it cannot be
            // resumed, and the next candidate is the first id left in SectionTimes.
            if (DisableSections)
            {
                if (currentSection.SectionDuration > 0)
                {
                    SectionTimes!.Remove(this.currentSection);
                }
                currentSection = SectionWiseQuestionsCount.Keys.FirstOrDefault(s => s.Id == SectionTimes!.First().Key);
            }
            else if (currentSection?.IsTimed == true && currentSection.SectionDuration == 0)
            {
                SectionTimes!.Remove(this.currentSection);
            }
        }

        // Section of the question just selected, found with the zero-based CurrentQuestion.
        int? sectionId = QuestionSet!.Single(q => q.QuestionIndex == CurrentQuestion).ExamSectionId;
        if (currentSection is null || currentSection.Id != sectionId)
        {
            // Tries the target id, then the next id, wrapping from the last question's section id
            // back to the first's. When every section is timed, only sections with time left
            // match. Example: ids 1 to 3 with section 3 expired tries 3, then 1. The loop ends
            // when a section is found or none has time left.
            do
            {
                currentSection = SectionWiseQuestionsCount.Keys.Any(s => !s.IsTimed)
                    ? SectionWiseQuestionsCount.Keys.SingleOrDefault(s => s.Id == sectionId)
                    : SectionWiseQuestionsCount.Keys.SingleOrDefault(s => s.Id == sectionId && s.SectionDuration > 0);
                sectionId = sectionId + 1;
                if (sectionId > QuestionSet?.Last().ExamSectionId)
                {
                    sectionId = QuestionSet?.First().ExamSectionId;
                }
            }
            while (SectionWiseQuestionsCount.Keys.Any(s => s.SectionDuration > 0) && currentSection is null);
        }

        // Marks the chosen section current, saves it, and starts a fresh one-second timer seeded
        // with its stored seconds.
        if (currentSection is not null)
        {

            currentSection.IsCurrent = 1;
            dbContext.Update(currentSection);
            dbContext.SaveChanges();
            this.currentSection = currentSection.Id;
            sectionTimer = new System.Timers.Timer(TimeSpan.FromSeconds(1));
            counter = currentSection.SectionDuration.GetValueOrDefault();
            sectionTimer.Elapsed += CountDownTimer;
            sectionTimer.Enabled = true;
            sectionTimer.Start();
        }
        else
        {
            // No section is left to run, so the candidate goes to the last question and every
            // question is disabled.
            await OnGoToQuestion.InvokeAsync(QuestionSet!.Count);
            QuestionSet?.ForEach(s => s.Disable = true);
        }
    }

    /// <summary>
    /// Runs on a timer thread as async void; the catch keeps exceptions from escaping the handler.
    /// </summary>
    private async void CountDownTimer(object? sender, System.Timers.ElapsedEventArgs e)
    {
        try
        {
            if (counter > 0)
            {
                counter--;
            }
            else
            {
                // The expiry work runs once per section, because the section is removed from
                // SectionTimes right after.
                if (SectionTimes!.ContainsKey(currentSection))
                {
                    await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
                    sectionTimer!.Stop();
                    SectionTimes.Remove(currentSection);
                    if (_sections.Where(acc => acc.Id == currentSection.ToString()).SingleOrDefault() is not null)
                    {

                        QuestionSet!.Where(s => s.ExamSectionId == currentSection).ToList().ForEach(s => s.Disable = true);
                    }
                    // The next section is the first remaining entry of SectionTimes in enumeration
                    // order.
                    var enumerator = SectionTimes.GetEnumerator();
                    int kickToSection = 0;
                    if (enumerator.MoveNext())
                    {
                        kickToSection = enumerator.Current.Key;
                    }
                    else
                    {
                        // No timed section remains, so this one is saved with zero seconds and the
                        // next section by SortOrder that is untimed or still has time is chosen.
                        var section = SectionWiseQuestionsCount!.Keys.Single(s => s.Id == currentSection);

                        section.SectionDuration = 0;
                        dbContext.Update(section);
                        dbContext.SaveChanges();
                        if (SectionWiseQuestionsCount.Keys.Any(s => s.SortOrder > section.SortOrder))
                        {
                            kickToSection = SectionWiseQuestionsCount.Keys.FirstOrDefault(s => s.SortOrder > section.SortOrder && (!s.IsTimed || s.SectionDuration > 0))?.Id ?? 0;
                        }
                    }
                    if (kickToSection > 0)
                    {

                        // Goes to the lowest one-based question number of that section, which
                        // starts its timer through GoToQuestionClick.
                        await InvokeAsync(() => GoToQuestionClick(QuestionSet!.Where(q => q.ExamSectionId == kickToSection).Min(s => s.QuestionIndexStartingWithOne)));
                    }
                }
            }
            if (SectionTimes!.Count > 0)
            {
                // The display string is refreshed only while a timed section remains.
                SectionTimes1![currentSection] = TimeSpan.FromSeconds(Convert.ToDouble(counter)).ToString(@"hh\:mm\:ss");
            }   
            // Publishes the running section's time string and then re-renders on the renderer's
            // context through InvokeAsync.
            PubSubService.Publish("SECTION_TIMER", SectionTimes1![currentSection],  false);
            await InvokeAsync(StateHasChanged);

        }
        catch (Exception)
        {
        }
    }
    #endregion SectionTimer

    /// <summary>
    /// Saves the counter of the running section so its remaining time survives leaving the page.
    /// </summary>
    protected override async ValueTask DisposeAsync(bool disposing)
    {
        if (HasSections is true)
        {
            sectionTimer?.Stop();
            var section = SectionWiseQuestionsCount!.Keys.SingleOrDefault(s => s.Id == currentSection);
            if (section is not null)
            {
                section.SectionDuration = counter;
                await using var dbContext = await dbContextFactory.CreateDbContextAsync();
                dbContext.Update(section);
                dbContext.SaveChanges();
            }
        }
        await base.DisposeAsync(disposing);
    }
    /// <summary>
    /// questionIndex is one-based. With DisableOuestions only the question whose zero-based index
    /// equals it stays enabled, i.e. the one after the clicked question, and it is marked
    /// ViewedAsInIndex; clicking 3 leaves QuestionIndex 3 (button 4) enabled.
    /// </summary>
    public void DisablePanel(int questionIndex)
    {
        if (QuestionSet is not null && QuestionSet.Count > 0)
        {
            var set = QuestionSet?.Single(q => q.QuestionIndex == (questionIndex - 1));

            if (DisableOuestions is true)
            {
                QuestionSet?.ForEach(s => s.Disable = true);
                var enabled = QuestionSet?.SingleOrDefault(s => s.QuestionIndex == (questionIndex));
                if (enabled is not null)
                {
                    enabled.Disable = false;
                    enabled.AttemptedStatus = Shared.Enums.QuestionAttemptStatus.ViewedAsInIndex;
                }
            }
            else if (DisableSections is true)
            {
                // On entering a new section, every question is disabled and then only that
                // section's questions are enabled again. currentSet is a deferred query, so it is
                // re-evaluated on each use.
                if (currentSet?.First().ExamSectionId != set!.ExamSectionId)
                {
                    QuestionSet?.ForEach(s => s.Disable = true);
                    currentSet = QuestionSet?.Where(s => s.ExamSectionId == set.ExamSectionId);
                    currentSet?.ToList().ForEach(s => s.Disable = false);
                }
            }
        }
    }
}
