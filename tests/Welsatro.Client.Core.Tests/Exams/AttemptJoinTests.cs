using System.Text;
using Amazon.S3;
using Amazon.S3.Model;
using Bunit;
using Welsatro.Client.Core.Components.Pages.Authorized.TeacherExams;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Shared;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;

namespace Welsatro.Client.Core.Tests.Exams;

/// <summary>What one exam page sends or writes and another part reads.</summary>
public class AttemptJoinTests : ExamTestBase
{
    private readonly Guid examId = Guid.NewGuid(), playlistId = Guid.NewGuid(), tenantId = Guid.NewGuid(), attemptId = Guid.NewGuid();

    [Fact]
    public void The_marks_a_teacher_syncs_show_in_the_attempts_report()
    {
        AppConstants.DownloadsFolder = Folder;
        using (var db = Db())
        {
            db.TheoryExamsAttempts.Add(new TheoryExamAttemptDto { Id = attemptId, AttemptId = attemptId, ExamId = examId, TenantId = tenantId, UserId = 3,
                StudentSheet = $"http://127.0.0.1:4568/{AppConstants.BucketName}/tenant_{tenantId}/exam_{examId}/student_{attemptId}.pdf" });
            db.Exams.Add(new ExamDto { Id = examId, Name = "Essay", DisplayName = "Essay", ExamType = ExamTypes.Theory });
            for (var id = 1; id <= 2; id++)
                db.Questions.Add(new QuestionDto { Id = id, QuestionId = 10 + id, ExamId = examId, Marks = 5, QuestionText = $"Essay {id}" });
            db.SaveChanges();
        }
        var stored = new Dictionary<string, byte[]>();   // S3, by bucket/key
        S3.ReturnsAsync("PutObjectAsync", a =>
        {
            var put = (PutObjectRequest)a[0]!;
            stored[$"{put.BucketName}/{put.Key}"] = put.ContentBody is { } body ? Encoding.UTF8.GetBytes(body) : new BinaryReader(put.InputStream).ReadBytes(1 << 20);
            return new PutObjectResponse();
        }).Returns("GetObjectAsync", a => stored.TryGetValue(a[0] is GetObjectRequest r ? $"{r.BucketName}/{r.Key}" : $"{a[0]}/{a[1]}", out var bytes)
            ? Task.FromResult(new GetObjectResponse { ResponseStream = new MemoryStream(bytes) })
            : Task.FromException<GetObjectResponse>(new AmazonS3Exception("NoSuchKey")));

        var marking = Render<TeacherExamPage>(p => p.Add(c => c.AttemptId, attemptId));
        marking.WaitForAssertion(() => marking.Find("button.panel-toggle-btn").Click(), TimeSpan.FromSeconds(5));
        marking.WaitForAssertion(() => Assert.Equal(2, marking.FindAll("input.bit-nfl").Count), TimeSpan.FromSeconds(5));
        marking.FindAll("input.bit-nfl")[0].Change("4");
        marking.FindAll("input.bit-nfl")[1].Change("3.5");
        marking.FindAll("button").First(b => b.TextContent.Trim() == "Sync").Click();
        marking.WaitForAssertion(() => Assert.Contains("Result upload Successful!", marking.Markup));

        var report = Render<ExamReportPage>(p => p.Add(c => c.AttemptId, attemptId));
        report.WaitForAssertion(() => Assert.Equal([["1", "5", "4"], ["2", "5", "3.5"]],
            report.FindAll("tbody tr").Select(r => r.QuerySelectorAll("td").Take(3).Select(d => d.TextContent.Trim()))));
        Assert.Empty(Errors);
    }

    [Fact]
    public void An_mcq_attempt_reaches_the_server_with_its_exam_name_course_and_maximum_marks()
    {
        using (var db = Db())
        {
            db.Exams.Add(new ExamDto { Id = examId, Name = "MCQ-1", DisplayName = "Algebra", ExamType = ExamTypes.Objective, MaxMarks = 3, TenantId = tenantId });
            db.PlayExams.Add(new PlayExamDto { ExamId = examId, PlaylistId = playlistId, LocalUserId = UserId });
            db.Attempts.Add(new AttemptDto { AttemptId = attemptId, ExamId = examId, UserId = UserId, ExamAttemptStatus = ExamAttemptStatus.OutOfSync });
            db.SaveChanges();
        }

        Render<ExamSubmitPage>(p => p.Add(c => c.ExamId, examId).AddCascadingValue(AuthState))
            .WaitForAssertion(() => Assert.Contains(AttemptApi.Calls, c => c.Name == "EndExam"));

        var start = (AttemptRequestDto)AttemptApi.Calls.Single(c => c.Name == "StartExam").Args[0]!;
        Assert.Equal(("MCQ-1", playlistId, 3f), (start.ExamName, start.PlaylistId, start.MaxMarks));
    }
}
