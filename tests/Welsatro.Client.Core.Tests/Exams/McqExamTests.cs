using Amazon.S3.Model;
using System.Security.Claims;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components.Pages.Identity.SignIn;
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Components.Pages.Authorized.MyExams;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Shared;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;

namespace Welsatro.Client.Core.Tests.Exams;

public class McqExamTests : ExamTestBase
{
    private readonly Guid examId = Guid.NewGuid();

    // Two single-answer questions worth 2 and 1 marks; the first option of Q1 and the second of Q2 are right.
    private void SeedExam(int duration = 600, int? defaultAttempts = null)
    {
        using var db = Db();
        db.Exams.Add(new ExamDto { Id = examId, Name = "MCQ-1", DisplayName = "Algebra", ExamType = ExamTypes.Objective, MaxMarks = 3,
            ExamDurationInSeconds = duration, ResultType = ExamResultTypes.AFTER_EXAM_ON_CLIENT, DefaultExamAttempt = defaultAttempts, Instructions = "" });
        foreach (var (id, marks) in new[] { (1, 2f), (2, 1f) })
        {
            db.Questions.Add(new QuestionDto { Id = id, QuestionId = 10 + id, ExamId = examId, Marks = marks, SortOrder = id, QuestionText = $"Question {id}", QuestionType = QuestionTypes.SINGLE_RIGHT_ANSWER });
            for (var o = 1; o <= 2; o++)
                db.QuestionOptions.Add(new QuestionOptionDto { Id = 100 * id + o, QuestionId = 10 + id, ExamId = examId, SortOrder = o, QuestionOptionText = $"Option {o}", IsCorrect = o == id });
        }
        db.SaveChanges();
    }

    private static void Click(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut, string text, string scope = "")
        => cut.FindAll($"{scope} button").First(b => b.TextContent.Trim() == text).Click();

    [Fact]
    public void An_mcq_attempt_answered_and_submitted_is_uploaded_ended_and_scored_in_the_result()
    {
        SeedExam();
        IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> exam = Render<ExamPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState));
        exam.WaitForAssertion(() => Assert.Contains("Question 1", exam.Markup));
        exam.FindAll("input[type=radio]")[0].Change(true);   // right: 2 marks
        Click(exam, "Next", "footer.footer");
        exam.WaitForAssertion(() => Assert.Contains("Question 2", exam.Markup));
        exam.FindAll("input[type=radio]")[0].Change(true);   // wrong: 0 marks
        Click(exam, "Submit", "footer.footer");
        exam.WaitForAssertion(() => Click(exam, "OK", "[role=dialog]"));
        exam.WaitForAssertion(() => Assert.EndsWith($"/exam-submit/{examId}", NavigatedTo));

        var attemptId = Db().Attempts.Single(a => a.ExamId == examId).AttemptId;
        var submit = Render<ExamSubmitPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState));
        submit.WaitForAssertion(() => Assert.EndsWith($"/exam-result/{attemptId}", NavigatedTo), TimeSpan.FromSeconds(5));
        Assert.Equal(["StartExam", "UpdateExam", "EndExam"], AttemptApi.Calls.Select(c => c.Name));
        var put = S3.Calls.Where(c => c.Name == "PutObjectAsync").Select(c => (PutObjectRequest)c.Args[0]!).Last();
        Assert.Equal(("rioexamuserattempts", $"attemptDataDto_{attemptId}.json"), (put.BucketName, put.Key));
        Assert.Equal(ExamAttemptStatus.Completed, Db().Attempts.Single().ExamAttemptStatus);

        var result = Render<ExamResult>(p => p.Add(c => c.AttemptId, attemptId));
        result.WaitForAssertion(() => Assert.Contains("2/3", result.Markup));
        Assert.Empty(Errors);
    }

    [Fact]
    public void A_second_attempt_after_a_completed_one_starts_afresh_and_submits_to_its_own_result()
    {
        SeedExam();
        var first = Guid.NewGuid();
        using (var db = Db())
        {
            db.Exams.Single().ExamDuration = 567;   // the time the first attempt left
            db.Attempts.Add(new AttemptDto { AttemptId = first, ExamId = examId, UserId = UserId, ExamAttemptStatus = ExamAttemptStatus.Completed });
            db.SaveChanges();
        }
        var exam = Render<ExamPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState));
        exam.WaitForAssertion(() => Assert.Contains("Question 1", exam.Markup));
        Assert.Equal(600, exam.FindComponent<ExamHeader>().Instance.ExamDurationInSeconds);
        Click(exam, "Submit", "footer.footer");
        exam.WaitForAssertion(() => Click(exam, "OK", "[role=dialog]"));
        exam.WaitForAssertion(() => Assert.EndsWith($"/exam-submit/{examId}", NavigatedTo));

        var second = Db().Attempts.Single(a => a.AttemptId != first).AttemptId;
        var submit = Render<ExamSubmitPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState));
        submit.WaitForAssertion(() => Assert.EndsWith($"/exam-result/{second}", NavigatedTo), TimeSpan.FromSeconds(5));
        Assert.Empty(Errors);
    }

    [Theory]
    [InlineData(1, "exam/{0}")]                          // 1 of 2 attempts used: the exam starts
    [InlineData(2, "/exam-attempt-limit/{0}?allowed=2")] // 2 of 2 used: the limit page, with the allowance computed
    public void Starting_an_exam_checks_the_attempts_used_against_those_allowed(int used, string page)
    {
        SeedExam();
        using (var db = Db())
        {
            db.PlayExams.Add(new PlayExamDto { ExamId = examId, PlaylistId = Guid.NewGuid(), ExamAttemptCount = 2, LocalUserId = UserId });
            db.SaveChanges();
        }
        UserAttemptApi.ReturnsAsync("UserExamAttemptCount", _ => new Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto { UserExamAttemptCount = used });
        AttemptApi.ReturnsAsync("GetExamAttemptUserList", _ => new Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>([], 0));

        var init = Render<ExamInitPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState));
        init.WaitForAssertion(() => init.Find("button:has(.bit-icon--CaretSolidRight)").Click());
        init.WaitForAssertion(() => Assert.EndsWith(string.Format(page, examId), NavigatedTo));
        Assert.Empty(Errors);
    }

    [Fact]
    public void An_exam_with_no_course_row_starts_within_its_default_attempts()
    {
        SeedExam(defaultAttempts: 2);   // no PlayExam row: the exam's own allowance counts
        UserAttemptApi.ReturnsAsync("UserExamAttemptCount", _ => new Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto { UserExamAttemptCount = 1 });
        AttemptApi.ReturnsAsync("GetExamAttemptUserList", _ => new Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>([], 0));

        var init = Render<ExamInitPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState));
        init.WaitForAssertion(() => init.Find("button:has(.bit-icon--CaretSolidRight)").Click());
        init.WaitForAssertion(() => Assert.EndsWith($"exam/{examId}", NavigatedTo));
        Assert.Empty(Errors);
    }

    [Fact]
    public void When_the_last_timed_section_runs_out_the_candidate_moves_on_to_the_untimed_one()
    {
        SeedExam();
        ExamSectionDto Section(int id, bool timed) => new() { Id = id, ExamId = examId, Name = $"S{id}", DisplayName = $"S{id}", Instructions = "", Tags = "",
            IsTimed = timed, SectionDuration = timed ? 1 : null, SortOrder = id };
        using (var db = Db())
        {
            db.ExamSections.AddRange(Section(1, true), Section(2, false));
            db.SaveChanges();
        }
        var sets = new List<ExamSetDto> { new() { ExamSetId = 1, ExamId = examId, ExamSectionId = 1, QuestionId = 11, QuestionIndex = 0 },
                                          new() { ExamSetId = 2, ExamId = examId, ExamSectionId = 2, QuestionId = 12, QuestionIndex = 1 } };
        var wentTo = new List<int>();

        var panel = Render<SectionsAndQuestions>(p => p.Add(c => c.HasSections, true).Add(c => c.QuestionSet, sets)
            .Add(c => c.SectionWiseQuestionsCount, new Dictionary<ExamSectionDto, int> { [Section(1, true)] = 1, [Section(2, false)] = 1 })
            .Add(c => c.OnGoToQuestion, (int question) => wentTo.Add(question)));

        panel.WaitForAssertion(() => Assert.Contains(2, wentTo), TimeSpan.FromSeconds(5));   // question 2, the first of section 2
    }

    [Fact]
    public void A_guest_starting_a_private_exam_signs_in_and_comes_back_to_it()
    {
        SeedExam();
        using (var db = Db())
        {
            db.Exams.Single().Visibility = Visibility.Private;
            db.SaveChanges();
        }
        var guest = Task.FromResult(new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity())));

        Services.GetRequiredService<NavigationManager>().NavigateTo($"/init-exam/{examId}");
        var init = Render<ExamInitPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(guest));
        init.WaitForAssertion(() => init.Find("button:has(.bit-icon--CaretSolidRight)").Click());
        init.WaitForAssertion(() => Assert.EndsWith($"/sign-in?returnUrl=init-exam/{examId}", NavigatedTo));
        var signIn = Render<SignInPage>();
        signIn.FindAll("button").Single(b => b.TextContent.Trim() == "Sign in").Click();

        signIn.WaitForAssertion(() => Assert.EndsWith($"/init-exam/{examId}", NavigatedTo));
        Assert.Empty(Errors);
    }

    [Theory]
    [InlineData(0.5f, "1.5/3")]   // 2 marks less half a mark for the wrong answer
    [InlineData(4f, "0")]         // a score below zero shows as 0
    public void Negative_marking_takes_its_marks_off_for_each_wrong_answer(float negative, string marks)
    {
        SeedExam();
        var attemptId = Guid.NewGuid();
        using (var db = Db())
        {
            var exam = db.Exams.Single();
            (exam.HasNegativeMarking, exam.NegativeMarks) = (true, negative);
            db.Attempts.Add(new AttemptDto { AttemptId = attemptId, ExamId = examId, UserId = UserId, ExamAttemptStatus = ExamAttemptStatus.Completed });
            db.AttemptsData.Add(new AttemptDataDto { AttemptId = attemptId, ExamId = examId, QuestionId = 1, SelectedOptions = ["101"], MarksObtained = 2, UserDisplayName = "" });
            db.AttemptsData.Add(new AttemptDataDto { AttemptId = attemptId, ExamId = examId, QuestionId = 2, SelectedOptions = ["201"], MarksObtained = 0, UserDisplayName = "" });
            db.SaveChanges();
        }
        var result = Render<ExamResult>(p => p.Add(c => c.AttemptId, attemptId));
        result.WaitForAssertion(() => Assert.Equal(marks, result.FindComponent<ReportHeader>().FindAll("td")[0].TextContent.Trim()));
    }

    [Fact]
    public void A_skipped_question_counts_as_unattempted_and_costs_no_negative_marks()
    {
        SeedExam();
        var attemptId = Guid.NewGuid();
        using (var db = Db())
        {
            var exam = db.Exams.Single();
            (exam.HasNegativeMarking, exam.NegativeMarks) = (true, 0.5f);
            db.Attempts.Add(new AttemptDto { AttemptId = attemptId, ExamId = examId, UserId = UserId, ExamAttemptStatus = ExamAttemptStatus.Completed });
            db.AttemptsData.Add(new AttemptDataDto { AttemptId = attemptId, ExamId = examId, QuestionId = 1, SelectedOptions = ["101"], MarksObtained = 2, UserDisplayName = "" });
            db.AttemptsData.Add(new AttemptDataDto { AttemptId = attemptId, ExamId = examId, QuestionId = 2, SelectedOptions = [], UserDisplayName = "" });   // as the exam page saves a skipped one
            db.SaveChanges();
        }
        var result = Render<ExamResult>(p => p.Add(c => c.AttemptId, attemptId));
        result.WaitForAssertion(() => Assert.Equal("1", result.Find("td[data-label='Unattempted Questions']").TextContent));
        Assert.Equal("1", result.Find("td[data-label='Attempted Questions']").TextContent);
        Assert.Equal("2/3", result.FindComponent<ReportHeader>().FindAll("td")[0].TextContent.Trim());
    }

    [Fact]
    public void A_result_whose_attempt_is_nowhere_reports_the_failure()
    {
        SeedExam();

        var result = Render<ExamResult>(p => p.Add(c => c.AttemptId, Guid.NewGuid()));

        result.WaitForAssertion(() => Assert.Single(Errors));
    }

    [Fact]
    public async Task A_report_opened_twice_from_my_exams_holds_the_attempt_answers_once()
    {
        SeedExam();
        var attemptId = Guid.NewGuid();
        UserAttemptApi.ReturnsAsync("UserExamAttemptByTenantList", _ => new PagedResult<UserExamAttemptDto>([new()
        {
            AttemptGuid = attemptId, ExamId = examId, UserId = UserId, TenantId = AppConstants.TenantId, EResultStatus = 1, ExamName = "Algebra",
            AttemptData = [new() { AttemptId = attemptId, ExamId = examId, QuestionId = 1, SelectedOptions = ["101"], UserDisplayName = "" },
                           new() { AttemptId = attemptId, ExamId = examId, QuestionId = 2, SelectedOptions = ["201"], UserDisplayName = "" }],
        }], 1));

        var page = Render<ExamsPage>();
        page.WaitForElement("td button[title=Report]");
        for (var i = 0; i < 2; i++)
            await page.Find("td button[title=Report]").ClickAsync(new());
        Assert.EndsWith($"/exam-result/{attemptId}", NavigatedTo);

        var result = Render<ExamResult>(p => p.Add(c => c.AttemptId, attemptId));
        result.WaitForAssertion(() => Assert.Equal("2", result.Find("td[data-label='Attempted Questions']").TextContent));
        Assert.Empty(Errors);
    }

    [Fact]
    public void My_exams_pages_through_every_attempt_the_server_counts()
    {
        UserAttemptApi.ReturnsAsync("UserExamAttemptByTenantList", _ => new PagedResult<UserExamAttemptDto>(
            Enumerable.Range(1, 10).Select(i => new UserExamAttemptDto { AttemptGuid = Guid.NewGuid(), UserId = UserId, ExamName = $"Exam {i}" }).ToArray(), 25));

        var page = Render<ExamsPage>();

        page.WaitForAssertion(() => Assert.Contains("Exam 10", page.Markup));
        Assert.Matches(@"Of\s*3\b", page.Find("nav.bit-dgp").TextContent);   // 25 attempts, 10 a page
    }
}
