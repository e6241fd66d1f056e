using Amazon.S3.Model;
using Bunit;
using Microsoft.AspNetCore.Components.Forms;
using Welsatro.Client.Core.Components.Pages.Authorized.MyExams;
using Welsatro.Client.Core.Components.Pages.Authorized.TeacherExams;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Shared;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;

namespace Welsatro.Client.Core.Tests.Exams;

public class TheoryExamTests : ExamTestBase
{
    private readonly Guid examId = Guid.NewGuid(), playlistId = Guid.NewGuid(), tenantId = Guid.NewGuid(), attemptId = Guid.NewGuid();

    [Fact]
    public void An_answer_sheet_uploaded_for_a_theory_exam_starts_an_attempt_and_lands_in_S3()
    {
        using (var db = Db())
        {
            db.TheoryExams.Add(new TheoryExam { Id = examId, PlaylistId = playlistId, TenantId = tenantId, UserId = UserId, ExamAttemptCount = 1, Name = "Essay", Code = "E1",
                ExamS3FilePath = "", Description = "", Status = "", RejectionReason = "", FilePath = "", QuestionPaper = "", ModelAnswerPaper = "", CheckedAnswerPaper = "" });
            db.SaveChanges();
        }
        var sheet = Array.Empty<byte>();
        AttemptApi.ReturnsAsync("GetExamAttemptUserList", _ => new PagedResult<TheoryExamAttemptDto>([], 0))
            .ReturnsAsync("StartExam", _ => $$"""{"examAttemptId":"{{attemptId}}"}""")
            .ReturnsAsync<TheoryExamAttemptDto?>("Get", a => new TheoryExamAttemptDto { Id = (Guid)a[0]!, ExamId = examId, PlaylistId = playlistId, UserId = UserId, ETheoryExamStatus = ETheoryExamStatus.Started })
            .ReturnsAsync("ExamAttemptUpdate", _ => new TheoryExamAttemptDto { Id = attemptId });
        S3.ReturnsAsync("PutObjectAsync", a =>
        {
            var ms = new MemoryStream();
            ((PutObjectRequest)a[0]!).InputStream.CopyTo(ms);
            sheet = ms.ToArray();
            return new PutObjectResponse { HttpStatusCode = System.Net.HttpStatusCode.OK };
        });

        var page = Render<TheoryExamsPage>(p => p.AddCascadingValue(AuthState));
        page.WaitForAssertion(() => page.FindComponent<InputFile>()
            .UploadFiles(InputFileContent.CreateFromBinary([37, 80, 68, 70], "sheet.pdf", contentType: "application/pdf")));

        page.WaitForAssertion(() => Assert.Contains("Upload Complete", page.Markup));
        var put = (PutObjectRequest)S3.Calls.Single(c => c.Name == "PutObjectAsync").Args[0]!;
        Assert.Equal((AppConstants.BucketName, $"tenant_{tenantId}/exam_{examId}/student_{attemptId}.pdf"), (put.BucketName, put.Key));
        Assert.Equal("%PDF"u8.ToArray(), sheet);
        var update = (Dictionary<string, object>)AttemptApi.Calls.Single(c => c.Name == "ExamAttemptUpdate").Args[0]!;
        Assert.Equal($"http://127.0.0.1:4568/{put.BucketName}/{put.Key}", update["StudentSheet"]);
        Assert.Empty(Errors);
    }

    [Fact]
    public void The_marks_a_teacher_gives_each_question_are_saved_with_the_attempt()
    {
        AppConstants.DownloadsFolder = Folder;
        using (var db = Db())
        {
            db.TheoryExamsAttempts.Add(new TheoryExamAttemptDto { Id = attemptId, ExamId = examId, UserId = 3, PlaylistId = playlistId,
                StudentSheet = $"http://127.0.0.1:4568/{AppConstants.BucketName}/tenant_{tenantId}/exam_{examId}/student_{attemptId}.pdf" });
            db.Exams.Add(new ExamDto { Id = examId, Name = "Essay", DisplayName = "Essay", ExamType = ExamTypes.Theory });
            for (var id = 1; id <= 2; id++)
                db.Questions.Add(new QuestionDto { Id = id, QuestionId = 10 + id, ExamId = examId, Marks = 5, QuestionText = $"Essay {id}" });
            db.SaveChanges();
        }

        var page = Render<TeacherExamPage>(p => p.Add(c => c.AttemptId, attemptId));
        page.WaitForAssertion(() => page.Find("button.panel-toggle-btn").Click(), TimeSpan.FromSeconds(5));   // the marks panel
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll("input.bit-nfl").Count), TimeSpan.FromSeconds(5));
        page.FindAll("input.bit-nfl")[0].Change("4");
        page.FindAll("input.bit-nfl")[1].Change("3.5");
        page.FindAll("button").First(b => b.TextContent.Trim() == "Save").Click();

        page.WaitForAssertion(() => Assert.Equal([4f, 3.5f], Db().AttemptsData.Where(d => d.AttemptId == attemptId).OrderBy(d => d.QuestionId).Select(d => d.MarksObtained)));
    }

    [Fact]
    public void A_second_student_on_the_device_gets_the_theory_exam_of_a_course_the_first_one_also_has()
    {
        using (var db = Db())
        {
            db.Playlists.Add(new PlaylistDto { PlaylistId = playlistId, LocalUserId = UserId, Name = "Physics: Motion", TenantId = tenantId });
            db.PlayExams.Add(new PlayExamDto { ExamId = examId, PlaylistId = playlistId, LocalUserId = UserId, ExamEExamType = 1, ExamAttemptCount = 1, ExamName = "Essay", TenantId = tenantId });
            db.TheoryExams.Add(new TheoryExam { Id = examId, PlaylistId = playlistId, TenantId = tenantId, UserId = 3, ExamAttemptCount = 1, Name = "Essay", Code = "E1",   // stored by the other student
                ExamS3FilePath = "", Description = "", Status = "", RejectionReason = "", FilePath = "", QuestionPaper = "", ModelAnswerPaper = "", CheckedAnswerPaper = "" });
            db.SaveChanges();
        }
        AttemptApi.ReturnsAsync("GetExamAttemptUserList", _ => new PagedResult<TheoryExamAttemptDto>([], 0));

        var page = Render<TheoryExamsPage>(p => p.AddCascadingValue(AuthState));

        page.WaitForAssertion(() => Assert.Contains("Essay", page.Markup));
        Assert.DoesNotContain("<b>Error</b>", page.Markup);
        Assert.Contains(Db().TheoryExams.ToList(), e => e.Id == examId && e.UserId == UserId);
    }

    [Fact]
    public void A_theory_paper_shows_its_questions_in_number_order_and_formatted()
    {
        using (var db = Db())
        {
            db.Exams.Add(new ExamDto { Id = examId, Name = "Essay", DisplayName = "Essay", ExamType = ExamTypes.Theory });
            for (var id = 1; id <= 10; id++)
                db.Questions.Add(new QuestionDto { Id = id, QuestionId = 10 + id, ExamId = examId, Marks = 5, SortOrder = id, QuestionText = $"<b>Essay {id}</b>" });
            db.SaveChanges();
        }

        var paper = Render<TheoryExamPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState));
        paper.WaitForAssertion(() => Assert.Contains("1. <b>Essay 1</b>", paper.Markup));
        paper.FindAll("footer button").First(b => b.TextContent.Trim() == "Next").Click();
        Assert.Contains("2. <b>Essay 2</b>", paper.Markup);
    }
}
