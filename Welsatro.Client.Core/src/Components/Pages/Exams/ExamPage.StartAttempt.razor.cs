/*
 * Starts or resumes an exam attempt for the current user on the exam page, using one database
 * context for every query and save. It looks up an existing attempt for the exam and the play item
 * and playlist that link the exam to this user, then builds attemptRequest from them. The existing
 * attempt's status decides the outcome: an open attempt is reused, and a finished one, or no
 * attempt at all, leads to a new stored attempt with the exam sets cleared and the duration reset.
 * Results are left in the shared fields attemptDto, attemptRequest, newAttempt and
 * isExamInProgress.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;
using Microsoft.Extensions.Configuration;
namespace Welsatro.Client.Core.Components.Pages.Exams;

public partial class ExamPage : ExamPageBase
{
    /// <summary>
    /// Supplies the ContentId used to find the play content row of a template exam.
    /// </summary>
    [AutoInject] private CarrierService carrierService = default!;

    /// <summary>
    /// ExamId, userId and currentExam must be set before this runs, because
    /// currentExam.IsTemplateExam is read without a null check and every query filters on ExamId
    /// and userId.
    /// </summary>
    public async Task StartExamAttempt_v2()
    {
        await using (var context = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken))
        {
            // UserId 0 matches attempts not tied to any user, so a row saved without a user is
            // found here and can be claimed below.
            AttemptDto? attemptDto = await context.Attempts
                .Where(e => e.ExamId == ExamId && (e.UserId == userId || e.UserId == 0))
                .FirstOrDefaultAsync();
            object? obj;
            PlaylistDto? playlist;
            // A null IsTemplateExam counts as false. Template exams go through play content and
            // accept only a playlist owned by this user, while other exams go through the
            // PlayExams row and also accept a playlist with LocalUserId 0.
            if (currentExam.IsTemplateExam ?? false)
            {
                obj = context.PlayContents.FirstOrDefault(e => e.ContentId == carrierService.ContentId);
                playlist = context.Playlists.FirstOrDefault(p => p.PlaylistId == ((PlayContentDto)obj).PlaylistId
                                                        && p.LocalUserId == userId);
            }
            else
            {
                obj = context.PlayExams.FirstOrDefault(e => e.ExamId == ExamId);
                var examPlaylistId = (obj as PlayExamDto)?.PlaylistId;
                playlist = context.Playlists.FirstOrDefault(p => p.PlaylistId == examPlaylistId
                                                        && (p.LocalUserId == userId || p.LocalUserId == 0));
            }
            // The request is built before the status checks so the later steps only need to set Id
            // and AttemptIndex. Template exams get LearnVerse and AttemptCount 0, other exams get
            // AssessVerse and the play exam's ExamAttemptCount, and PlaylistMediaId is the Id of
            // whichever play row was found.
            attemptRequest = new()
            {
                AttemptDate = DateTime.UtcNow,
                AttemptIndex = 1,
                ETheoryExamStatus = (int)ExamAttemptStatus.CurrentlyAttempting,
                ExamId = ExamId,
                TenantId = currentExam?.TenantId,
                UserId = userId,
                ActivationId = playlist?.ActivationId,
                Serialkey = playlist?.SerialkeyId?.ToString(),
                EExamKind = (currentExam.IsTemplateExam ?? false
                ? (int)EExamKinds.LearnVerse : (int)EExamKinds.AssessVerse),
                AttemptCount = (currentExam.IsTemplateExam ?? false
                ? 0 : ((obj as PlayExamDto)?.ExamAttemptCount ?? 0)),
                PlaylistId = playlist?.PlaylistId,
                PlaylistMediaId = (!(currentExam.IsTemplateExam ?? false)
                    ? (obj as PlayExamDto)?.Id
                    : (obj as PlayContentDto)?.Id),
                ExamName = currentExam?.Name,
                MaxMarks = currentExam?.MaxMarks,
                ExamDurationInSeconds = currentExam?.ExamDurationInSeconds,
                EExamTypes = (short)ExamTypes.Paid,

            };
            if(attemptDto is not  null)
            {
            // These three statuses mean the attempt is still open, so it is reused instead of
            // adding another row.
            if (attemptDto.ExamAttemptStatus == ExamAttemptStatus.CurrentlyAttempting
                || attemptDto.ExamAttemptStatus == ExamAttemptStatus.BackAttempting
                
                || attemptDto.ExamAttemptStatus == ExamAttemptStatus.ExamInProgress)
            {
                // A guest (userId 0) leaves the row unchanged. A signed-in user claims it, so a
                // row with UserId 0 and userId 42 is saved with UserId 42.
                if (userId > 0)
                {
                    attemptDto.UserId = userId;
                    context.Update(attemptDto);
                    await context.SaveChangesAsync();
                }
                this.attemptDto = attemptDto;
            }
            else if (attemptDto.ExamAttemptStatus is ExamAttemptStatus.Attempted or ExamAttemptStatus.Completed)
            {
                // The new attempt gets a fresh Guid and the CurrentlyAttempting status, and its
                // start and end dates are both set to the current time.
                var dto2 = new AttemptDto();
                dto2.AttemptId = Guid.NewGuid();
                dto2.ExamId = ExamId;
                dto2.AttemptStartDate = DateTimeOffset.UtcNow;
                dto2.AttemptVersion = 1;
                dto2.ExamAttemptStatus = ExamAttemptStatus.CurrentlyAttempting;
                dto2.UserId = userId;
                dto2.AccessToken = await tokenProvider.GetAccessToken();
                dto2.IdToken = claimsJson;
                dto2.AttemptEndDate = DateTimeOffset.UtcNow;
                this.attemptDto = dto2;
                _ = await context.Attempts.AddAsync(this.attemptDto);
                await context.SaveChangesAsync();
                // The count runs after SaveChangesAsync, so it includes the new row. With two
                // earlier attempts, AttemptIndex becomes 3.
                attemptRequest.AttemptIndex = await context.Attempts
                    .CountAsync(e => e.ExamId == ExamId && (e.UserId == userId || e.UserId == 0));
                attemptRequest.Id = this.attemptDto.AttemptId;
                // ExecuteDeleteAsync removes the matching exam set rows in the database at once,
                // without going through the change tracker, so they are gone before the new
                // attempt is used.
                if (await context.ExamSets.AnyAsync(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0)))
                {
                    await context.ExamSets
                        .Where(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0))
                        .ExecuteDeleteAsync();
                    await context.SaveChangesAsync();
                }
                // ExamDuration is set back to the full ExamDurationInSeconds value for the new
                // attempt.
                currentExam.ExamDuration = currentExam.ExamDurationInSeconds;
                context.Update(currentExam);
                await context.SaveChangesAsync();
                // Tells the rest of the page that a fresh attempt was created rather than an old
                // one resumed.
                newAttempt = true;
            }
            }
            else
            {
                // Runs when no attempt for this exam and user was found.
                AttemptDto? pendingAttempt = await context.Attempts
                    .Where(e => e.ExamId == ExamId && e.ExamAttemptStatus == ExamAttemptStatus.Completed
                                && (e.UserId == userId || e.UserId == 0))
                    .FirstOrDefaultAsync();
                // The same reset-and-create steps as the finished-attempt branch run here, but the
                // exam sets and duration are cleared before the new row is added.
                if (pendingAttempt is null)
                {
                    if (await context.ExamSets.AnyAsync(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0)))
                    {
                        await context.ExamSets
                            .Where(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0))
                            .ExecuteDeleteAsync();
                        await context.SaveChangesAsync();
                    }
                    currentExam.ExamDuration = currentExam.ExamDurationInSeconds;
                    context.Update(currentExam);
                    await context.SaveChangesAsync();

                    var dto2 = new AttemptDto();
                    dto2.AttemptId = Guid.NewGuid();
                    dto2.ExamId = ExamId;
                    dto2.AttemptStartDate = DateTimeOffset.UtcNow;
                    dto2.AttemptVersion = 1;
                    dto2.ExamAttemptStatus = ExamAttemptStatus.CurrentlyAttempting;
                    dto2.UserId = userId;
                    dto2.AccessToken = await tokenProvider.GetAccessToken();
                    dto2.IdToken = claimsJson;
                    dto2.AttemptEndDate = DateTimeOffset.UtcNow;
                    this.attemptDto = dto2;
                    _ = await context.Attempts.AddAsync(this.attemptDto);
                    await context.SaveChangesAsync();
                    // Counted after the save, the new row is included, so a first attempt gets
                    // index 1.
                    attemptRequest.AttemptIndex = await context.Attempts
                        .CountAsync(e => e.ExamId == ExamId && (e.UserId == userId || e.UserId == 0));
                    attemptRequest.Id = this.attemptDto.AttemptId;
                    newAttempt = true;
                }
                else
                {
                    this.attemptDto = pendingAttempt;
                    // For a signed-in user, the attempt is claimed and started through
                    // attemptController with the request's Id. It is then marked ExamInProgress
                    // and passed to SubmitExamAsync_v2 with false.
                    if (userId != 0)
                    {
                        this.attemptDto.UserId = userId;
                        attemptRequest.Id = this.attemptDto.AttemptId;
                        _ = await attemptController.StartExam(attemptRequest);
                        this.attemptDto.ExamAttemptStatus = ExamAttemptStatus.ExamInProgress;
                        isExamInProgress = true;
                        await SubmitExamAsync_v2(false);
                    }
                }
            }
        }
    }
}
