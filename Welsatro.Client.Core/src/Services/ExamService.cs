using Amazon.S3;
using Amazon.S3.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Helpers;
using Welsatro.Shared.Enums;
using System.Text.Json;
using System.Net;
namespace Welsatro.Client.Core.Services;

/// <summary>
/// Represents a service for handling exam-related operations.
/// </summary>
public class ExamService : IExamService
{
    /// <summary>
    /// Gets the cancellation token for the current operation.
    /// </summary>
    protected CancellationToken CurrentCancellationToken => cts.Token;

    /// <summary>
    /// Occurs when the exam loading progress changes.
    /// </summary>
    public event Action<ExamLoadingEventArgs> OnExamLoadingProgressChanged = delegate { };

    /// <summary>
    /// The cancellation token source for cancelling asynchronous operations.
    /// </summary>
    private CancellationTokenSource cts = new();

    /// <summary>
    /// The Amazon S3 client for interacting with the S3 service.
    /// </summary>
    [AutoInject] private IAmazonS3 amazonS3 = default!;

    /// <summary>
    /// The factory for creating database contexts.
    /// </summary>
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;

    /// <summary>
    /// The exception handler for handling exceptions.
    /// </summary>
    [AutoInject] private IExceptionHandler exceptionHandler = default!;

    /// <summary>
    /// Retrieves the exam with the specified ID asynchronously.
    /// </summary>
    /// <param name="ExamId">The ID of the exam to retrieve.</param>
    /// <param name="forceRefresh">Indicates whether to force a refresh of the exam data.</param>
    /// <param name="templatePath">The path to the template file for the exam.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the exam.</returns>
    public async Task<ExamDto?> GetExamAsync(Guid? ExamId, bool forceRefresh = false, string? templatePath = null)
    {
        if (templatePath is null && (ExamId is null || ExamId == Guid.Empty))
            return null;


        await using var _dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        try
        {
            // Get the exam from the database
            var exam = await _dbContext.Exams.FirstOrDefaultAsync(e => e.Id == ExamId, CurrentCancellationToken);

            if (templatePath is null && exam is not null && forceRefresh == false) 
                return exam;

            await using var transaction = await _dbContext.Database.BeginTransactionAsync(CurrentCancellationToken);

            string examFolderName = "rioexam";
            string? templateFolderName = default;
            if (templatePath is not null)
            {
                templateFolderName = (await templatePath.ParseS3CompatibleUrl()).Item3;
            }
            else
            {
                templateFolderName = $"exam_{ExamId}";
            }

            // Delete the old exam data
            await _dbContext.Exams.Where(e => e.Id == ExamId || (e.IsTemplateExam ?? false)).ExecuteDeleteAsync(CurrentCancellationToken);

            OnExamLoadingProgressChanged(new()
            {
                LoadingMessage = "Loading Exam",
                LoadingPercentage = 10
            });

            // Get the exam data from S3
            var examStream = await GetS3JsonStreamAsync(examFolderName, $"{templateFolderName}/exam.json");
            var newExamData = await JsonSerializer.DeserializeAsync(examStream, 
                AppJsonContext.Default.ExamDto, 
                CurrentCancellationToken);

            if (newExamData is null) 
            {
                return null;
            }

            if (templatePath is not null)
                newExamData.IsTemplateExam = true;

            //get new exam id so that, we could filter the exam sections, questions, and question options
            ExamId = newExamData.Id;

            await _dbContext.Exams.AddAsync(newExamData, CurrentCancellationToken);
            await _dbContext.SaveChangesAsync(CurrentCancellationToken);

            OnExamLoadingProgressChanged(new()
            {
                LoadingMessage = "Loading Exam",
                LoadingPercentage = 20
            });

            // Delete the old exam data
            await _dbContext.ExamSections.Where(e => e.ExamId == ExamId || (e.IsTemplateExam ?? false)).ExecuteDeleteAsync(CurrentCancellationToken);

            if (newExamData.ExamType != ExamTypes.Practice)
            {
                // Get the exam sections
                var examSectionsStream = await GetS3JsonStreamAsync(examFolderName, $"{templateFolderName}/sections.json");
                var examSections = await JsonSerializer.DeserializeAsync(examSectionsStream, 
                    AppJsonContext.Default.ListExamSectionDto, 
                    CurrentCancellationToken);

                if (examSections is not null)
                {
                    if (templatePath is not null)
                        examSections.ForEach(s => s.IsTemplateExam = true);

                    await _dbContext.ExamSections.AddRangeAsync(examSections, CurrentCancellationToken);
                    await _dbContext.SaveChangesAsync(CurrentCancellationToken);
                }   
            }

            OnExamLoadingProgressChanged(new()
            {
                LoadingMessage = "Loading Exam",
                LoadingPercentage = 40
            });

            // Delete the old exam data
            await _dbContext.QuestionCommonData.Where(e => e.ExamId == ExamId || (e.IsTemplateExam ?? false)).ExecuteDeleteAsync(CurrentCancellationToken);

            // Get the question common data
            var questionCommonDataStream = await GetS3JsonStreamAsync(examFolderName, $"{templateFolderName}/questionCommonData.json");
            var questionCommonData = await JsonSerializer.DeserializeAsync(questionCommonDataStream, 
                AppJsonContext.Default.ListQuestionCommonDataDto, 
                CurrentCancellationToken);

            if (questionCommonData is not null)
            {
                if (templatePath is not null)
                    questionCommonData.ForEach(q => q.IsTemplateExam = true);

                await _dbContext.QuestionCommonData.AddRangeAsync(questionCommonData, CurrentCancellationToken);
                await _dbContext.SaveChangesAsync(CurrentCancellationToken);
            }

            OnExamLoadingProgressChanged(new()
            {
                LoadingMessage = "Loading Exam",
                LoadingPercentage = 60
            });

            // Delete the old exam data
            await _dbContext.Questions.Where(q => q.ExamId == ExamId || (q.IsTemplateExam ?? false)).ExecuteDeleteAsync(CurrentCancellationToken);

            // Get the questions
            var questionsStream = await GetS3JsonStreamAsync(examFolderName, $"{templateFolderName}/questions.json");
            var questions = await JsonSerializer.DeserializeAsync(questionsStream, 
                AppJsonContext.Default.ListQuestionDto, 
                CurrentCancellationToken);

            if (questions is not null)
            {
                if (templatePath is not null)
                    questions.ForEach(q => q.IsTemplateExam = true);

                await _dbContext.Questions.AddRangeAsync(questions, CurrentCancellationToken);
                await _dbContext.SaveChangesAsync(CurrentCancellationToken);
            }   

            OnExamLoadingProgressChanged(new()
            {
                LoadingMessage = "Loading Exam",
                LoadingPercentage = 80
            });

            if (newExamData.ExamType != ExamTypes.Practice)
            {
                // Delete the old exam data
                await _dbContext.QuestionOptions.Where(o => o.ExamId == ExamId || (o.IsTemplateExam ?? false)).ExecuteDeleteAsync(CurrentCancellationToken);

                // Get the question options
                var questionOptionsStream = await GetS3JsonStreamAsync(examFolderName, $"{templateFolderName}/questionOptions.json");
                var questionOptions = await JsonSerializer.DeserializeAsync(questionOptionsStream, 
                    AppJsonContext.Default.ListQuestionOptionDto, 
                    CurrentCancellationToken);

                if (questionOptions is not null)
                {
                    if (templatePath is not null)
                        questionOptions.ForEach(o => o.IsTemplateExam = true);

                    await _dbContext.QuestionOptions.AddRangeAsync(questionOptions, CurrentCancellationToken);
                    await _dbContext.SaveChangesAsync(CurrentCancellationToken);
                }
            }

            OnExamLoadingProgressChanged(new()
            {
                LoadingMessage = "Loading Exam",
                LoadingPercentage = 100
            });

            await transaction.CommitAsync(CurrentCancellationToken);

            return  newExamData;
        }
        catch(AmazonS3Exception ex) when (ex.StatusCode is HttpStatusCode.NotFound)
        {
           return null;
        }
        catch (Exception ex)
        {
            exceptionHandler.Handle(ex);
            return null;
        }
    }

    private async Task<MemoryStream> GetS3JsonStreamAsync(string bucket, string key)
    {
        var response = await amazonS3
        .GetObjectAsync(new GetObjectRequest() { BucketName = bucket, Key = key })
        .ConfigureAwait(false);

        try
        {
            using var tempStream = new MemoryStream();
            await response.ResponseStream
                .CopyToAsync(tempStream, bufferSize: 81920, CancellationToken.None)
                .ConfigureAwait(false);

            tempStream.Seek(0, SeekOrigin.Begin);
            return new MemoryStream(tempStream.ToArray());
        }
        finally
        {
            response.Dispose();
        }
    }
}
