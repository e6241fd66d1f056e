/*
 * Moves the exam page to another question or, when operation is "DESELECT", clears the saved
 * answer for the current question. Navigation calls FillQuestionData first. It then loads the exam
 * set row at the given index, its question, its ordered options and its common data from a new
 * database context, restores any saved selections, and marks the question Answered or InProgress.
 * Fields such as currentQuestion, currentExamSetDto and singleOptionSelected are shared with the
 * rest of the partial page class.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using Microsoft.JSInterop;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Enums;
using static Welsatro.Client.Core.Components.Common.QuestionEdit;

namespace Welsatro.Client.Core.Components.Pages.Exams;

public partial class ExamPage : AppPageBase
{
    [Parameter] public Guid? ExamId { get; set; }

    private async Task MoveToQuestion(int questionIndex)
    {
        using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        // In this branch questionIndex is ignored. The stored attempt row is deleted if one
        // exists, and the question returns to NotAnswered with no option selected.
        if (operation == "DESELECT")
        {
            var attemptData = await dbContext.AttemptsData
            .FirstOrDefaultAsync(e => e.ExamId == ExamId && e.AttemptId == attemptDto.AttemptId && e.QuestionId == currentQuestion.Id);

            if (attemptData is not null)
            {
                dbContext.AttemptsData.Remove(attemptData);
                await dbContext.SaveChangesAsync();
            }

            await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.NotAnswered);
            singleOptionSelected = 0;
        }
        else
        {
            // Runs before currentQuestionIndex and currentQuestion change, so it still sees the
            // question being left.
            await FillQuestionData();

            currentQuestionIndex = questionIndex;
            // This user's exam sets for the exam, ordered by ExamSetId, define the question order.
            // For example, index 2 skips two rows and yields the third set.
            currentExamSetDto = await dbContext.ExamSets.Where(es => es.ExamId == ExamId && es.UserId == userId).OrderBy(es => es.ExamSetId).Skip(questionIndex).FirstOrDefaultAsync();
            currentQuestion = await dbContext.Questions.Where(e => e.ExamId == ExamId && e.QuestionId == currentExamSetDto.QuestionId).FirstOrDefaultAsync();
            currentQuestionOptions = await dbContext.QuestionOptions.Where(e => e.QuestionId == currentQuestion.QuestionId && e.ExamId == ExamId).OrderBy(e => e.SortOrder).ToListAsync();
            // Only the last index (totalQuestions - 1) shows the dialog, which stays up for three
            // seconds and holds back the rest of the load.
            if (currentQuestionIndex == totalQuestions - 1)
            {
                ShowLastQuestionDialog = true;
                await Task.Delay(3000);
                ShowLastQuestionDialog = false;
            }
            if (currentQuestion?.QuestionType == QuestionTypes.Multiselect || currentQuestion?.QuestionType == QuestionTypes.MultiselectTable)
            {
                // Cleared first so the previous question's selections don't carry over. Saved
                // option ids are then marked checked on the newly loaded options.
                SelectedOptions.Clear();
                multiAnswerQustion = true;
                var previousData = await dbContext.AttemptsData.FirstOrDefaultAsync(e => e.ExamId == ExamId && e.QuestionId == currentQuestion.Id && e.AttemptId == attemptDto!.AttemptId);
                if (previousData?.SelectedOptions != null)
                {
                    foreach (var option in previousData.SelectedOptions)
                    {
                        // Single requires each saved id to match exactly one loaded option.
                        currentQuestionOptions.Single(e => e.OptionId == option).IsChecked = true;
                        SelectedOptions.Add(option);
                    }
                }
            }
            else
            {
                // For non-multiselect types isExcel ends up true, except for Excel, where it is
                // false.
                isExcel = true;
                multiAnswerQustion = false;
                if (currentQuestion?.QuestionType == QuestionTypes.Excel)
                    isExcel = false;
                else if (currentQuestion?.QuestionType == QuestionTypes.TextEditorTable)
                {
                    // Splitting on "..." gives one more piece than there are markers, so there is
                    // one text field per gap. For example, "A...B...C" gives 3 pieces and 2
                    // fields.
                    inputs = currentQuestion?.QuestionText?.Split(new[] { "..." }, StringSplitOptions.None);
                    textFieldValues = new string[inputs.Length - 1];
                }
            }

            currentQuestionCommonDataDto = await dbContext.QuestionCommonData.Where(e => e.ExamId == currentQuestion.ExamId && e.Id == currentQuestion.QuestionCommonDataId).FirstOrDefaultAsync();
            var attemptData = await dbContext.AttemptsData.Where(e => e.ExamId == ExamId && e.AttemptId == attemptDto!.AttemptId && e.QuestionId == currentQuestion.Id).FirstOrDefaultAsync();

            if (hasSections)
                await ShowSectionInstructions();

            if (attemptData is not null && attemptData.SelectedOptions is not null && attemptData.SelectedOptions.Count() > 0)
            {
                // A single-choice answer is restored from the first saved option, and a saved
                // answer marks the question Answered.
                singleOptionSelected = Convert.ToInt32(attemptData.SelectedOptions[0]);
                await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.Answered);
            }
            else
            {
                singleOptionSelected = 0;
                await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.InProgress);
            }

            lastSingleOptionSelected = singleOptionSelected;
        }
    }
}
