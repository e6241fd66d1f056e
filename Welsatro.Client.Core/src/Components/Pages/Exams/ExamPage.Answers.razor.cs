/*
 * Stores exam answers and question-state changes in an offline database context and downloads exam
 * documents through a progress popup. Each save or state method opens its own context, looks up
 * the attempt number for the exam set, queues writes through SaveAnswer or SetAttemptState, then
 * commits with SaveChangesAsync. downloadDocs picks at most one document per exam section, keeping
 * the page awake while it runs. firstExam chooses the first active exam set, selects the current
 * user's latest attempt, and calls save with no question index and no answer.
 */
using BlazorApplicationInsights;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Components.Common;
using Welsatro.Shared.Commands.Exams;
using Welsatro.Shared.Constants;
using Welsatro.Shared.Dtos.Exams;
using static Welsatro.Shared.Commands.Exams.SetAttemptStateCommand;

namespace Welsatro.Client.Core.Components.Pages.Exams;

public partial class ExamPage : AppPageBase
{
    /// <summary>
    /// Returns without writing when examSetId is null. FirstAsync throws if the set has no attempt
    /// row. The role string passed to SaveAnswer depends on whether the current user is a reviewer.
    /// </summary>
    public async Task save(Guid? examSetId, int? questionIndex, string? answer)
    {
        if (examSetId == null) return;
        await using var offlineDb = await OfflineDbContextFactory.CreateDbContextAsync();
        var attemptNo = await offlineDb.Attempts.Where(ent => ent.ExamSetId == examSetId)
            .Select(ent => ent.AttemptNo).FirstAsync();
        offlineDb.SaveAnswer(examSetId.Value, ExamInfo.IsCurrentUserReviewer ? "reviewer" : "superb", attemptNo, answer, questionIndex);
        await offlineDb.SaveChangesAsync();
    }

    /// <summary>
    /// Returns before the loading flag is set when pdfViewer is null.
    /// </summary>
    private async Task downloadDocs()
    {
        if (pdfViewer is null)
            return;
        // The finally block releases the keep-alive and clears the loading flag on every exit,
        // including the early return when the offline page is unavailable.
        try
        {
            _isLoading = true;
            await Js.InvokeVoidAsync("interop.keepWebpageAlive");

            if (!OfflineState.IsOfflinePageAvailable) return;
            var offlineDb = await OfflineDbContextFactory.CreateDbContextAsync();
            var examSections = await offlineDb.ExamSections.Where(ent => ent.ExamId == _examId)
                .Select(ent => ((ExamSectionDto)ent.Entity())!).ToListAsync();
            var examSets = await offlineDb.ExamSets.Where(ent => ent.ExamId == _examId)
                .Select(ent => ((ExamSetDto)ent.Entity())!).ToListAsync();
            foreach (var section in examSections ?? [])
            {
                // In RandomAcrossSections mode, only the section of the current exam set is
                // processed.
                if (AttemptData.DeliveryMode == ExamDeliveryMode.RandomAcrossSections && currentExamSet?.ExamSectionId != section.Id) continue;

                // Uses the document of the lowest-Id set in the section. If that set has none, the
                // loop takes the first set that has one. For example, with set A (lower Id, no
                // document) and set B (with a document), only B's document is downloaded.
                var firstEntry = examSets?.OrderBy(p => p.Id).FirstOrDefault(p => p.ExamSectionId == section.Id);
                if (!string.IsNullOrEmpty(firstEntry?.ExamDocument))
                    await downloadDoc(firstEntry.ExamDocument);
                else
                    foreach (var examSet in examSets?.Where(p => p.ExamSectionId == section.Id) ?? [])
                    {
                        if (!string.IsNullOrEmpty(examSet.ExamDocument))
                        {
                            await downloadDoc(examSet.ExamDocument);
                            break;
                        }
                    }

                // Ends the loop when AdminPanelUrl ends with the last '/'-separated segment of the
                // base URI.
                if (Urls.AdminPanelUrl.EndsWith(Navigation.BaseUri.Split('/').LastOrDefault() ?? "")) break;
            }
        }
        finally
        {
            await Js.InvokeVoidAsync("interop.allowWebpageSleep");
            _isLoading = false;
        }
    }

    /// <summary>
    /// The popup runs the callback. The `as string` cast turns any non-string result into null. A
    /// successful path and an exception message are both strings, so callers get either one.
    /// </summary>
    private async Task<string?> downloadDoc(string url)
    {
        var result = await showDownloadDocPopup(url, async () =>
        {
            try
            {
                var (downloadedFile, exception) = await Downloader.TryDownloadOrGetLocalFileAsync(url,
                    ProgressCallback: AppEnvironment.IsBlazorHybrid ? (s, progress) =>
                    {
                        // NaN and infinite values are skipped. Larger values are capped, so 120 is
                        // shown as 100.
                        if (double.IsFinite(progress) is false) return;
                        _ = (downloadDocPopup?.UpdateProgress(Convert.ToDouble(Math.Min(progress, 100))));
                        // InvokeAsync queues the re-render on the component's dispatcher, because
                        // the callback may run outside it.
                        InvokeAsync(StateHasChanged);
                    } : null);
                return (downloadedFile ?? exception?.Message);
            }
            catch (Exception exp)
            {
                // The error is reported and null is returned, so the popup yields no result.
                ExceptionHandler.Handle(exp);
                return null;
            }
        }) as string;

        return result;
    }

    /// <summary>
    /// Same flow as the string overload, but the answer is a list of ids.
    /// </summary>
    public async Task save(Guid? examSetId, int? questionIndex, List<Guid>? answer)
    {
        if (examSetId == null) return;
        await using var offlineDb = await OfflineDbContextFactory.CreateDbContextAsync();
        var attemptNo = await offlineDb.Attempts.Where(ent => ent.ExamSetId == examSetId)
            .Select(ent => ent.AttemptNo).FirstAsync();
        offlineDb.SaveAnswer(examSetId.Value, ExamInfo.IsCurrentUserReviewer ? "reviewer" : "superb", attemptNo, answer, questionIndex);
        await offlineDb.SaveChangesAsync();
    }

    /// <summary>
    /// Writes a null answer first, then a MoveTo state, then the requested operation. All three are
    /// committed in one SaveChangesAsync, after which the exam is reloaded and re-rendered.
    /// </summary>
    public async Task changeStateTo(int questionIndex, string operation)
    {
        if (currentExamSetId == null) return;
        await using var offlineDb = await OfflineDbContextFactory.CreateDbContextAsync();
        var attemptNo = await offlineDb.Attempts.Where(ent => ent.ExamSetId == currentExamSetId)
            .Select(ent => ent.AttemptNo).FirstAsync();
        offlineDb.SaveAnswer(currentExamSetId.Value, ExamInfo.IsCurrentUserReviewer ? "reviewer" : "superb", attemptNo, null, questionIndex);
        offlineDb.SetAttemptState(new() { AttemptNo = attemptNo, ExamSetId = currentExamSetId.Value, QuestionIndex = questionIndex, Operation = Operation.MoveTo });
        offlineDb.SetAttemptState(new SetAttemptStateCommand()
        {
            AttemptNo = attemptNo,
            ExamSetId = currentExamSetId.Value,
            QuestionIndex = questionIndex,
            Operation = Enum.TryParse(operation, out Operation parsedOperation) ? parsedOperation : default
        });

        await offlineDb.SaveChangesAsync();
        await prepareExam();
        StateHasChanged();
    }
}

partial class ExamPage
{
    private async Task setIsExtendedTimeVisible()
    {
        var isVisible = await Js.InvokeAsync<bool>("isElementVisible", "extendedTime");
        // When the extendedTime element is not visible, the content container is scrolled to (0,
        // 4) without awaiting the call.
        if (isVisible is false) _ = Js.InvokeVoidAsync("scrollTo", "#exam-page #content", 0, 4);
    }

    private async Task firstExam(VoidExamDto voidExam)
    {
        var offlineDb = await OfflineDbContextFactory.CreateDbContextAsync();

        // Active sets are filtered in the database, then ordered in memory. RandomOrder takes
        // precedence when set: Order 1 with RandomOrder 5 sorts after Order 2 with no RandomOrder.
        var lastActiveExamSet = (await offlineDb.ExamSets.Where(ent => ent.ExamId == ExamInfo.Id)
            .Where(ent => ent.IsActive)
            .Select(ent => ((ExamSetDto)ent.Entity())!)
            .ToListAsync())
            .OrderBy(p => p.RandomOrder ?? p.Order)
            .FirstOrDefault();

        if (lastActiveExamSet is not null)
        {
            var attempts = await offlineDb.Attempts
                .Where(ent => ent.ExamSetId == lastActiveExamSet.Id)
                .Select(ent => ((AttemptDto)ent.Entity())!)
                .ToListAsync();

            // The user's highest AttemptNo is chosen. The result is null if no attempt belongs to
            // the user.
            if (attempts.Any())
                selectedAttempt = attempts.Where(p => p.UserId == CurrentUserSession.UserId)
                    .OrderByDescending(p => p.AttemptNo).FirstOrDefault();
            currentExamSet = lastActiveExamSet;
            currentExamSetId = lastActiveExamSet.Id;
        }

        // save returns early if no exam set id has been assigned.
        await save(currentExamSetId, null, default(string));
        // The group order comes from the current set's section and is null when no group matches.
        _examGroupOrder = currentExamSet != null
            ? _examSetGroups.FirstOrDefault(item => item.Id == currentExamSet.ExamSectionId)?.Order
            : default;
    }
}
