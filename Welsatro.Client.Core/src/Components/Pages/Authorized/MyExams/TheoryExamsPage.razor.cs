/*
 * Lists the signed-in user's theory exams from a local offline database and drives the
 * answer-sheet flow for each one: viewing papers, uploading a PDF, submitting it, deleting it,
 * asking for a recheck and opening the report. On init, exams come from the local TheoryExams
 * table, or, when this user has no rows there, they are rebuilt from locally stored playlists and
 * play-exam rows. GetAttempts then replaces the local attempt rows with the server lists. Each
 * attempt's status then sets the matching exam's Status and button flags, and the exam is saved
 * back. The static _theoryExams list is the state shared by every method, and the grid provider
 * closure filters and pages it each time it is called. UploadAnswerSheet picks its step from the
 * attempt count, any pending attempt and ButtonName. Every outcome is reported through
 * dialogTitle, dialogDescription and isDialogOpen.
 */
using Amazon.S3;
using Amazon.S3.Model;
using Bit.BlazorUI;
using global::Welsatro.Client.Core.Components.Layout;
using global::Welsatro.Client.Core.Data;
using global::Welsatro.Client.Core.Services;
using global::Welsatro.Client.Core.Services.Contracts;
using global::Welsatro.Shared;
using global::Welsatro.Shared.Controllers.Exams;
using global::Welsatro.Shared.Dtos;
using global::Welsatro.Shared.Dtos.ContentSpace;
using global::Welsatro.Shared.Dtos.Exams;
using global::Welsatro.Shared.Dtos.ExamSpace;
using global::Welsatro.Shared.Dtos.Helpers;
using global::Welsatro.Shared.Dtos.Playlists;
using global::Welsatro.Shared.Enums;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using System.Linq;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text.Json.Nodes;

namespace Welsatro.Client.Core.Components.Pages.Authorized.MyExams;

[Authorize]
[Route("/theory-exams")]
public partial class TheoryExamsPage
{
    /// <summary>
    /// Each method that touches local data creates its own context from this factory, so entities
    /// are reattached with Update or Add in whichever context saves them.
    /// </summary>
    [AutoInject] public IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] private IExamAttemptController attemptController = default!;
    [AutoInject] private IStorageService _storageService = default!;
    [AutoInject] private IFilePickerService _filePickerService = default!;
    [AutoInject] private IAmazonS3 amazonS3 = default!;
    [AutoInject] private IExamService examService = default!;
    /// <summary>
    /// Supplies the platform name. When that name is "browser", the upload flow takes its stream
    /// from HandleFileSelected instead of opening the native file picker.
    /// </summary>
    [AutoInject] private IBitDeviceCoordinator deviceCoordinator = default!;
    [AutoInject] private IUserExamAttemptController userExamAttemptController = default!;
    [AutoInject] private CarrierService carrierService = default!;
    [AutoInject] private PubSubService PubSubService = default!;
    /// <summary>
    /// Used only by ViewQuestionPaper to download a playlist's exam JSON when the local play-exam
    /// row has no question paper path.
    /// </summary>
    [AutoInject] private HttpClient HttpClient = default!;


    /// <summary>
    /// Busy flags. OnInitAsync and PrepareCloudExamsData raise both flags for the whole load, and
    /// the grid provider also toggles _isLoading around each page request.
    /// </summary>
    private bool _isLoading = false;
    private bool _isRefreshing = false;
    private BitDataGrid<TheoryExam> _theoryExamDataGrid = default!;
    private ConfirmMessageBox _confirmMessageBox = default!;
	/// <summary>
	/// Filter text read by the provider closure at request time. An empty or null value means that
	/// column is not filtered.
	/// </summary>
	string _examNameFilter = string.Empty;
	string _courseNameFilter = string.Empty;
	string? _statusFilter = string.Empty;



	/// <summary>
	/// Each setter starts a grid refresh without awaiting it. The null-conditional covers typing
	/// before the grid reference has been captured.
	/// </summary>
	private string ExamNameFilter
	{
		get => _examNameFilter;
		set
		{
			_examNameFilter = value;
			_ = _theoryExamDataGrid?.RefreshDataAsync();
		}
	}

	private string CourseNameFilter
	{
		get => _courseNameFilter;
		set
		{
			_courseNameFilter = value;
			_ = _theoryExamDataGrid?.RefreshDataAsync();
		}
	}
	private string StatusFilter
	{
		get => _statusFilter;
		set
		{
			_statusFilter = value;
			_ = _theoryExamDataGrid?.RefreshDataAsync();
		}
	}

	/// <summary>
	/// Assigned by TheoryExamGridDataProvider once the exam list is ready. Until then it holds the
	/// default value.
	/// </summary>
	private BitDataGridItemsProvider<TheoryExam> _theoryExamsProvider = default!;
    /// <summary>
    /// Ten rows per page, which matches the fallback Take(10) the provider uses when a request
    /// gives no count.
    /// </summary>
    private readonly BitDataGridPaginationState _tExampagination = new() { ItemsPerPage = 10 };



    /// <summary>
    /// Static, so one list is shared by every instance of this page in the process. It is replaced
    /// by PrepareCloudExamsData or by the local query in OnInitAsync, and every filter, paging step
    /// and button handler reads it.
    /// </summary>
    public static List<TheoryExam> _theoryExams = default!;
    /// <summary>
    /// Set from the claims in OnInitAsync. Every local query scopes its rows to this id, and new
    /// attempts are stamped with it.
    /// </summary>
    private int userId = default!;
    private bool isDialogOpen = false;
    private string dialogTitle = string.Empty;
    private string dialogDescription = string.Empty;
    /// <summary>
    /// Filled at the end of OnInitAsync and compared with "browser" in UploadAnswerSheet.
    /// </summary>
    private string? platform = string.Empty;


    /// <summary>
    /// Loads the list, refreshes attempts from the server, merges attempt statuses into the exam
    /// rows and persists them. It then resumes an upload that was requested through carrierService.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        _isLoading = true;
        _isRefreshing = true;
        var user = (await AuthManager.GetAuthenticationStateAsync()).User;
        if (user.IsAuthenticated() == false)
        {
            return;
        }
        userId = user.GetUserId();
        var dbContext = await dbContextFactory.CreateDbContextAsync();
        // Local rows win. Only a user with no stored exams triggers the rebuild from playlist
        // data, and RefreshData clears these rows to force that rebuild.
        if (dbContext.TheoryExams.Any(e => e.UserId == userId))
        {
            _theoryExams = dbContext.TheoryExams.Where(e => e.UserId == userId).ToList();
        }
        else
        {
            await PrepareCloudExamsData();
        }
        if (_theoryExams != null && _theoryExams.Count > 0)
        {
            // Runs before the local attempt tables are read below, so the merge works on the
            // server's latest attempts. It also marks Checked exams on the same objects that sit
            // in _theoryExams.
            await GetAttempts(_theoryExams.ToArray());
            TheoryExamGridDataProvider();
            var finalExamAttempts = new List<TheoryExamAttemptDto>();
            // AsEnumerable loads the rows into memory because the filter calls Any on the
            // in-memory exam list, which is evaluated client-side.
            var examAttempts = dbContext.TheoryExamsAttempts
                .AsEnumerable()
                .Where(ea => ea.UserId == userId && _theoryExams.Any(te => te.Id == ea.ExamId))
                .ToList();
            if (examAttempts?.Count > 0)
            {
                finalExamAttempts.AddRange(examAttempts);
            }

            // User exam attempts are converted to the same attempt type, so both sources go
            // through the single loop below.
            var userdExamAttempts = dbContext.UserExamAttempts
                .AsEnumerable()
                .Where(ea => ea.UserId == userId && _theoryExams.Any(te => te.Id == ea.ExamId))
                .ToTheoryExamAttemptList();
            if (userdExamAttempts?.Count > 0)
                finalExamAttempts.AddRange(userdExamAttempts);
            if (finalExamAttempts.Count > 0)
            {
                foreach (TheoryExamAttemptDto examAttempt in finalExamAttempts)
                {
                    // An attempt only updates the exam with both the same exam id and the same
                    // playlist id. When there is no such exam, the branches below skip the
                    // attempt.
                    var theoryExam = _theoryExams.FirstOrDefault(te => te.Id == examAttempt.ExamId && te.PlaylistId == examAttempt.PlaylistId);

                    // Saved is in this outer set but in neither inner set. For Saved, only the
                    // note, Status and FilePath change, and the button flags keep their earlier
                    // values.
                    if (examAttempt.ETheoryExamStatus is ETheoryExamStatus.SubmittedOnline or ETheoryExamStatus.Started or ETheoryExamStatus.Submitted or ETheoryExamStatus.SavedOffline or ETheoryExamStatus.Checked or ETheoryExamStatus.Saved)
                    {
                        var examResponse = examAttempt;
                        if (examResponse == null)
                        {
                            try { examResponse = await attemptController.Get(examAttempt.Id); } catch { }
                        }

                        if (examResponse is null || theoryExam is null)
                            continue;

                        theoryExam.RejectionReason = examResponse.TeacherNote?.ToString();
                        theoryExam.Status = $"{examResponse.ETheoryExamStatus}";
                        theoryExam.FilePath = examResponse.StudentSheet;

                        if (examResponse.ETheoryExamStatus is ETheoryExamStatus.SubmittedOnline
                            or ETheoryExamStatus.Submitted or ETheoryExamStatus.Started or ETheoryExamStatus.SavedOffline)
                        {
                            theoryExam.ViewButtonVisibility = true;
                            theoryExam.UploadButtonVisibility = false;
                            theoryExam.DeleteButtonVisibility = false;
                        }
                        if (examResponse.ETheoryExamStatus is ETheoryExamStatus.Checked)
                        {
                            theoryExam.ViewButtonVisibility = true;
                            theoryExam.UploadButtonVisibility = false;
                            theoryExam.DeleteButtonVisibility = false;
                            // A result status of "1" is the only case that makes the report button
                            // visible.
                            if (examResponse.ResultStatus == "1")
                            {
                                theoryExam.ReortButtonVisibility = true;
                            }
                        }
                        // Upsert by Id with one save per attempt. Rows created by
                        // PrepareCloudExamsData are updated, and exams missing locally are
                        // inserted.
                        if (dbContext.TheoryExams.Any(t => t.Id == theoryExam.Id))
                        {
                            dbContext.TheoryExams.Update(theoryExam);
                        }
                        else
                        {
                            dbContext.TheoryExams.Add(theoryExam);
                        }
                        await dbContext.SaveChangesAsync();
                    }
                    else if (examAttempt.ETheoryExamStatus is ETheoryExamStatus.NotStarted)
                    {
                        if (theoryExam is null)
                            continue;

                        theoryExam.ButtonName = "Upload";
                        theoryExam.CheckedAnswerPaper = "";
                        theoryExam.FilePath = "";
                        theoryExam.RejectionReason = "";
                        theoryExam.ViewButtonVisibility = false;
                        theoryExam.UploadButtonVisibility = true;
                        theoryExam.DeleteButtonVisibility = false;
                        theoryExam.ReortButtonVisibility = false;
                        if (dbContext.TheoryExams.Any(t => t.Id == theoryExam.Id))
                        {
                            dbContext.TheoryExams.Update(theoryExam);
                        }
                        else
                        {
                            dbContext.TheoryExams.Add(theoryExam);
                        }
                        await dbContext.SaveChangesAsync();
                    }
                }

            }
        }

        platform = await deviceCoordinator.GetPlatformNameAsync();
        // Another page can set ContentId to ask for an upload as soon as this page opens. It is
        // cleared only after a matching exam is found and its upload has run, so later inits do
        // not repeat it.
        if(carrierService.ContentId is not null)
        {
            if(_theoryExams?.Count > 0 && _theoryExams.Any(t => t.Id == carrierService.ContentId))
            {
                var theoryExam = _theoryExams.First(t=>t.Id == carrierService.ContentId);
                await UploadAnswerSheet(theoryExam);
                carrierService.ContentId = null;
            }
        }

        _isLoading = false;
        _isRefreshing = false;
        await base.OnInitAsync();
    }

    /// <summary>
    /// Rebuilds _theoryExams from the local playlist and play-exam tables, carries over UI state
    /// from earlier local rows, and rewrites the TheoryExams table.
    /// </summary>
    private async Task PrepareCloudExamsData()
    {
        _isLoading = true;
        _isRefreshing = true;
        // Rendering and then yielding lets the loading state appear before the synchronous query
        // work starts.
        StateHasChanged();
        await Task.Yield();
        try
        {
            var dbContext = await dbContextFactory.CreateDbContextAsync();
            var contentsDict = await GetExamContents();
            _theoryExams = new();
            var examContents = contentsDict;
            // Each key is (activation id, serial key id, playlist name). The name becomes
            // Description, which is the column the course filter searches.
            for (int i = 0; i < examContents.Count; i++)
            {
                var key = examContents.ElementAt(i).Key;
                var activationId = key.Item1;
                var playExams = examContents[key];
                var theoryExamIds = playExams.Select(te => te.ExamId).ToList();
                // Local exam rows, where present, supply the question and model answer paper paths
                // for this playlist's exams.
                var exams = dbContext.Exams.Where(e => theoryExamIds.Contains(e.Id)).ToDictionary(e => e.Id);

                foreach (var tExam in playExams)
                {
                    if (!_theoryExams.Any(t => t.ContentId == tExam.ExamId))
                    {
                        var examModel = new TheoryExam();
                        if (exams.TryGetValue(tExam.ExamId, out ExamDto exam)) //offline data
                        {
                            examModel.QuestionPaper = exam.ExamQuestionPaperPath;
                            examModel.ModelAnswerPaper = exam.ModelAnswerPaperPath;
                        }
                        examModel.Id = tExam.ExamId;
                        examModel.ActivationId = activationId;
                        examModel.Name = tExam.ExamName;
                        examModel.SerialKey = examContents.ElementAt(i).Key.Item2;
                        examModel.TotalMarks = tExam.ExamMaxMarks;
                        examModel.Description = examContents.ElementAt(i).Key.Item3;
                        examModel.UserId = userId;
                        // A play exam without an expiry date gets DateTimeOffset.MinValue as its
                        // end date.
                        examModel.EndDate = tExam.ExpiryDate ?? DateTimeOffset.MinValue;
                        examModel.TenantId = tExam.TenantId;
                        examModel.ExamAttemptCount = tExam.ExamAttemptCount;
                        examModel.IsTemplateExam = tExam.IsTemplateExam;
                        examModel.PlaylistId = tExam.PlaylistId;
                        examModel.Duration = tExam.ExamDurationInSeconds;
                        // PlaylistMediaId holds the play-exam row's own Id, separate from the exam
                        // id. It is later sent when an attempt starts.
                        examModel.PlaylistMediaId = tExam.Id;
                        examModel.ExamTemplateId = tExam.ExamTemplateId;
                        _theoryExams.Add(examModel);
                    }
                }
            }

            //last attempts must not delete after exam load
            if (_theoryExams.Count > 0)
            {
                // Keyed by (exam id, playlist id). ToDictionary throws on a duplicate pair, and
                // the catch below reports that as an error dialog.
                var old = dbContext.TheoryExams.AsNoTracking().Where(e => e.UserId == userId).ToDictionary(e => (e.Id,e.PlaylistId));
                foreach (var ex in _theoryExams)
                {
                    // The restore copies the stored paper paths as well, so a stored QuestionPaper
                    // replaces the one just read from the Exams table.
                    if(old.TryGetValue((ex.Id, ex.PlaylistId), out TheoryExam val))
                    {
                        ex.RejectionReason = val.RejectionReason;
                        ex.Status = val.Status;
                        ex.ButtonName= val.ButtonName;
                        ex.DeleteButtonVisibility = val.DeleteButtonVisibility;
                        ex.UploadButtonVisibility = val.UploadButtonVisibility;
                        ex.ViewButtonVisibility = val.ViewButtonVisibility;
                        ex.FilePath = val.FilePath;
                        ex.FileIcon = val.FileIcon;
                        ex.ModelAnswerPaper = val.ModelAnswerPaper;
                        ex.QuestionPaper = val.QuestionPaper;
                        ex.ReortButtonVisibility = val.ReortButtonVisibility;
                        ex.IsTemplateExam = val.IsTemplateExam;
                        ex.PlaylistId = val.PlaylistId;
                        ex.Duration = val.Duration;
                        ex.PlaylistMediaId = val.PlaylistMediaId;
                        ex.ExamTemplateId = val.ExamTemplateId;
                    }
                }
                // ExecuteDeleteAsync runs straight against the database and bypasses change
                // tracking. It removes all rows of the table, not only this user's, before the
                // rebuilt list is inserted.
                await dbContext.TheoryExams.ExecuteDeleteAsync();
                await dbContext.SaveChangesAsync();
                await dbContext.TheoryExams.AddRangeAsync(_theoryExams);
                await dbContext.SaveChangesAsync();
            }
            TheoryExamGridDataProvider();
        }
        catch (Exception ex)
        {
            dialogTitle = "Error";
            dialogDescription = ex.Message;
            isDialogOpen = true;
            return;
        }
        finally
        {
            _isLoading = false;
            _isRefreshing = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// The lambda reads _theoryExams and the filter fields when each request arrives, not when it
    /// is built, so a filter setter only has to call RefreshDataAsync.
    /// </summary>
    private void TheoryExamGridDataProvider()
    {

        _theoryExamsProvider = async req =>
        {
            _isLoading = true;
            

            try
            {
                IEnumerable<TheoryExam> data = _theoryExams;
                if (!string.IsNullOrEmpty(_examNameFilter))
                {
                    // Case-insensitive substring match. For example, the filter "phy" keeps
                    // "Physics 1" and "Applied Physics". A null Name, Description or Status makes
                    // Contains throw, and the catch then returns an empty page.
                    data = data.Where(c => c.Name.Contains(_examNameFilter, StringComparison.InvariantCultureIgnoreCase));
                }

                if (!string.IsNullOrEmpty(_courseNameFilter))
                {
                    data = data.Where(c => c.Description.Contains(_courseNameFilter, StringComparison.InvariantCultureIgnoreCase));
                }

                if (!string.IsNullOrEmpty(_statusFilter))
                {
                    data = data.Where(c => c.Status.Contains(_statusFilter, StringComparison.InvariantCultureIgnoreCase));
                }

                // Sorts by name and then pages: StartIndex 10 with Count 10 returns items 11 to
                // 20. The total counts the filtered rows before paging.
                return BitDataGridItemsProviderResult.From(
                    items: data.OrderBy(c => c.Name).Skip(req.StartIndex).Take(req.Count ?? 10).ToArray(),
                    totalItemCount: data.Count());
            }
            catch
            {
                return BitDataGridItemsProviderResult.From(items: new List<TheoryExam>(), totalItemCount: 0);
            }
            finally
            {
                _isLoading = false;
                StateHasChanged();
            }
        };
    }

    /// <summary>
    /// Deleting this user's local exam rows makes the Any check in OnInitAsync fail. The rerun
    /// therefore rebuilds the list from playlist data and refetches attempts.
    /// </summary>
    private async Task RefreshData()
    {
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        await dbContext.TheoryExams.Where(e => e.UserId == userId).ExecuteDeleteAsync();
        await dbContext.SaveChangesAsync();

        await OnInitAsync();
    }

    /// <summary>
    /// Maps each of the user's playlists that has qualifying play exams to those exams. Playlists
    /// with none are left out of the result.
    /// </summary>
    private async Task<Dictionary<Tuple<int?, int?,string>, List<PlayExamDto>>> GetExamContents()
    {
        var contentsDict = new Dictionary<Tuple<int?,int?, string>, List<PlayExamDto>>();
        try
        {
            var dbContext = await dbContextFactory.CreateDbContextAsync();

            // DistinctBy keeps the first row for each PlaylistId, so repeated local playlist rows
            // produce a single entry.
            var playlists = (await dbContext.Playlists.Where(p => p.LocalUserId == userId).ToListAsync()).DistinctBy(p => p.PlaylistId);

            var playlistIds = playlists.Select(p => p.PlaylistId).ToList();
            // Only play exams with ExamEExamType 1 and at least one allowed attempt are kept. An
            // exam with an attempt count of 0 never reaches the list.
            var playExamsByPlaylist = (from examContent in await dbContext.PlayExams
                                             .Where(e => playlistIds.Contains(e.PlaylistId) && e.LocalUserId == userId 
                                                && e.ExamEExamType == 1                                                                 
                                                && e.ExamAttemptCount > 0).ToListAsync()
                                       group examContent by examContent.PlaylistId into grp
                                       select new { Key = grp.Key, Value = grp.ToList() })
                                                .ToDictionary(examContent => examContent.Key, examContent => examContent.Value);
            foreach (var playlist in playlists)
            {
                if (playExamsByPlaylist.TryGetValue(playlist.PlaylistId, out var playExamDtos))
                {
                    // Tuple keys compare by value. Two playlists with the same activation id,
                    // serial key id and name would make Add throw, and the catch then returns only
                    // the entries added so far.
                    contentsDict.Add(new(playlist.ActivationId, playlist.SerialkeyId, playlist.Name), playExamDtos);
                }

            }
        }
        catch (Exception ec)
        {
            dialogTitle = ec.Message;
            dialogDescription = ec.StackTrace;
            isDialogOpen = true;
        }
        return contentsDict;
    }

    /// <summary>
    /// Hands the stored sheet path to the PDF page through the static AppConstants.LocalFilePath.
    /// The method has no await and completes synchronously.
    /// </summary>
    private async Task ViewAnswerSheet(TheoryExam theoryExam)
    {
        AppConstants.LocalFilePath = theoryExam.FilePath;
        NavigationManager.NavigateTo("/pdfpage");
    }
    /// <summary>
    /// Checks the release window, then looks up the question paper path in up to three places
    /// before opening the PDF page.
    /// </summary>
    private async Task ViewQuestionPaper(TheoryExam theoryExam)
    {
        var playExam = default(PlayExamDto);
        var dbContext = await dbContextFactory.CreateDbContextAsync();
        // The first play exam for this exam and user is used. It is not filtered by playlist,
        // unlike the upload lookup.
        playExam = dbContext.PlayExams.FirstOrDefault(e => e.ExamId == theoryExam.Id
       && e.LocalUserId == userId);

        var now = DateTime.UtcNow;

        // Expiry is checked before release. A past expiry blocks with "Access Expired" even if the
        // release date is also in the future. A null play exam skips the window check.
        if (playExam?.ReleaseDate != null || playExam?.ExpiryDate != null)
        {
            if (playExam.ExpiryDate != null && now > playExam.ExpiryDate.Value)
            {
                dialogTitle = "Access Expired";
                dialogDescription = $"You can no longer view this question paper. Access expired on {playExam.ExpiryDate.Value:dd MMM yyyy, hh:mm tt}.";
                isDialogOpen = true;
                return;
            }

            if (playExam.ReleaseDate != null && now < playExam.ReleaseDate.Value)
            {
                dialogTitle = "Not Yet Released";
                dialogDescription = $"Exam will be released on {playExam.ReleaseDate.Value:dd MMM yyyy, hh:mm tt}.Please Stay tuned!";
                isDialogOpen = true;
                return;
            }
        }
        var examQusPaperPath = playExam?.ExamQuestionPaperPath;
        // Second source: the playlist's exam JSON is downloaded and searched for this exam. Any
        // failure is swallowed so that the service lookup below still runs.
        if (string.IsNullOrEmpty(examQusPaperPath) && playExam != null)
        {
            try
            {
                var playlist = await dbContext.Playlists
                .FirstOrDefaultAsync(p => p.PlaylistId == playExam.PlaylistId && p.LocalUserId == userId);

                if (!string.IsNullOrEmpty(playlist?.ExamJsonPath))
                {
                    var response = await HttpClient.GetFromJsonAsync<List<PlayExamDto>>(playlist.ExamJsonPath);

                    var playExamDto = response?.FirstOrDefault(e => e.ExamId == theoryExam.Id);
                    var path = playExamDto?.ExamQuestionPaperPath;
                    examQusPaperPath = path;
                }
            }
            catch
            {
            }
        }

        // Last source: the exam service. Its errors are also swallowed, and an empty result ends
        // in the "Not Uploaded" dialog.
        if (string.IsNullOrEmpty(examQusPaperPath))
        {
            try
            {
                var response = await examService.GetExamAsync(theoryExam.Id);
                var path = response?.ExamQuestionPaperPath;
                examQusPaperPath = path;
            }
            catch
            { }
        }
        if (string.IsNullOrEmpty(examQusPaperPath))
        {
            dialogTitle = "Not Uploaded";
            dialogDescription = "Exam Question Paper not Uploaded yet, Please Stay tuned!";
            isDialogOpen = true;
            return;
        }
        // The path is set on the in-memory exam only. It is not saved to the local database here.
        theoryExam.QuestionPaper = examQusPaperPath;
        AppConstants.LocalFilePath = theoryExam.QuestionPaper;
        NavigationManager.NavigateTo("/pdfpage");
    }

    /// <summary>
    /// Upload state machine for one exam. It starts an attempt when one is allowed, uploads a PDF
    /// when ButtonName is "Upload", or submits the saved sheet when ButtonName is "Upload
    /// Complete".
    /// </summary>
    private async Task UploadAnswerSheet(TheoryExam theoryExam, Stream? stream = null)
    {
        var dbContext = await dbContextFactory.CreateDbContextAsync();
        var playExam = dbContext.PlayExams.FirstOrDefault(e => e.ExamId == theoryExam.Id
       && e.LocalUserId == userId
       && e.PlaylistId == theoryExam.PlaylistId);
        var now = DateTime.UtcNow;

        // A null bound means that side of the upload window is open. For example, a null start
        // with an end date of yesterday blocks with the "period ended" message.
        if (playExam != null &&
            ( playExam.UlpoadStartDate != null || playExam.UlpoadEndDate != null))
        {
            if ((playExam.UlpoadStartDate != null && now < playExam.UlpoadStartDate.Value) || (playExam.UlpoadEndDate != null && now > playExam.UlpoadEndDate.Value))
            {
                if (playExam.UlpoadStartDate != null && now < playExam.UlpoadStartDate.Value)
                {
                    dialogTitle = "Uploading not allowed";
                    dialogDescription = $"Uploading not allowed. You can upload your answer paper starting from: {playExam.UlpoadStartDate.Value:dd MMM yyyy, hh:mm tt}.";
                }
                else if (playExam.UlpoadEndDate != null && now > playExam.UlpoadEndDate.Value)
                {
                    dialogTitle = "Uploading not allowed";
                    dialogDescription = $"Uploading not allowed. The upload period ended on: {playExam.UlpoadEndDate.Value:dd MMM yyyy, hh:mm tt}.";
                }
                isDialogOpen = true;
                return;
            }
        }

        // Local attempts for this exam, user and playlist. Their count is compared with the
        // allowed attempts, and "pending" below means a status ordered before Submitted.
        var examAttempts = await dbContext.TheoryExamsAttempts.Where(e => e.ExamId == theoryExam.Id && e.UserId == userId && e.PlaylistId == theoryExam.PlaylistId)
            .ToListAsync();
        int count = examAttempts.Count;

        // A new attempt starts only while the count is below ExamAttemptCount and no pending
        // attempt exists. With 2 allowed and one Checked attempt, count 1 < 2, so an attempt
        // starts. A null ExamAttemptCount makes the comparison false.
        if (count < theoryExam?.ExamAttemptCount && !examAttempts.Any(ea => ea.ETheoryExamStatus < ETheoryExamStatus.Submitted))
        {
            var serialkeyMedium = await dbContext.SerialkeyMedia.FirstOrDefaultAsync(a => a.ExamId == theoryExam.Id && a.SerialKeyId == theoryExam.SerialKey);

            AttemptRequestDto attemptData = new()
            {
                Id = Guid.NewGuid(),
                AttemptDate = DateTime.UtcNow,
                AttemptIndex = 1,
                ETheoryExamStatus = (int)ETheoryExamStatus.Started,
                ExamId = theoryExam.Id,
                TenantId = theoryExam.TenantId,
                UserId = userId,
                ActivationId = theoryExam.ActivationId,
                Serialkey = theoryExam.SerialKey?.ToString(),
                AttemptCount = theoryExam.ExamAttemptCount,
                EExamKind = theoryExam.IsTemplateExam == true ? 1 : 0,
                PlaylistId = theoryExam.PlaylistId,
                PlaylistMediaId = theoryExam.PlaylistMediaId,
                MaxMarks = theoryExam.TotalMarks,
                ExamName = theoryExam.Name,
                EExamTypes = 1,
                ExamDurationInSeconds = theoryExam.Duration,
                ExamTemplateId = theoryExam.ExamTemplateId
            };
            // StartExam returns JSON text whose examAttemptId is used to fetch and store the full
            // attempt locally. The recursive call passes the stream through, so the file chosen in
            // the browser is still uploaded in the same action.
            var resText = await attemptController.StartExam(attemptData);
            if (resText is not null)
            {
                var deserialized = JsonNode.Parse(resText);
                var attemptId = Guid.Parse(deserialized["examAttemptId"].ToString());
                var response = await attemptController.Get(attemptId);
                await dbContext.TheoryExamsAttempts.AddAsync(response);
                await dbContext.SaveChangesAsync();
                await UploadAnswerSheet(theoryExam, stream);
                return;
            }
        }

        // Without a pending attempt, the flow goes to the "attempts are over" dialog. That
        // includes the case where StartExam returned null.
        if (examAttempts.Any(ea => ea.ETheoryExamStatus < ETheoryExamStatus.Submitted))
        {
            if (theoryExam?.ButtonName == "Upload Complete")
            {
                // Submits the first pending attempt as SubmittedOnline. The entityId in the reply
                // is used to refetch it, and ButtonName returns to "Upload" with only the view
                // button left visible.
                var teacherSheet = await attemptController.ChangeStatus(new()
                {
                    ETheoryExamStatus = (int)ETheoryExamStatus.SubmittedOnline,
                    ExamAttemptId = examAttempts.First(ea => ea.ETheoryExamStatus < ETheoryExamStatus.Submitted).Id,
                    ExamId = theoryExam.Id
                });
                if (!string.IsNullOrEmpty(teacherSheet))
                {
                    var attemptId = Guid.Parse(JsonNode.Parse(teacherSheet)["entityId"].ToString());
                    var response = await attemptController.Get(attemptId);
                    if (response is null) return;

                    theoryExam.DeleteButtonVisibility = false;
                    theoryExam.ViewButtonVisibility = true;
                    theoryExam.UploadButtonVisibility = false;
                    theoryExam.ButtonName = "Upload";
                    theoryExam.FileIcon = "CloudUpload";
                    theoryExam.FilePath = response.StudentSheet;
                    theoryExam.RejectionReason = response.TeacherNote;
                    theoryExam.Status = $"{ETheoryExamStatus.SubmittedOnline}";
                    dbContext.Update(theoryExam);
                    await dbContext.SaveChangesAsync();
                    await InvokeAsync(StateHasChanged);
                }

            }
            else if (theoryExam.ButtonName == "Upload")
            {
                // Outside the browser, the native picker supplies a path. If the path cannot be
                // opened, the stream stays null and the "File is not selected." dialog is shown.
                if (platform != "browser")
                {
                    var filePath = await _filePickerService.GetFileAsync("Choose answer sheet", "Pdf files (*.pdf)|*.pdf");

                    try
                    {
                        stream = new FileStream(filePath.FilePath, FileMode.Open, FileAccess.Read);
                    }
                    catch (Exception)
                    {
                    }
                }
                if (stream is not null)
                {
                    try
                    {
                        var uploadData = examAttempts.Find(x => x.ExamId == theoryExam.Id && x.ETheoryExamStatus < ETheoryExamStatus.Submitted);

                        // One object per attempt under the tenant and exam prefixes. Uploading
                        // again for the same pending attempt writes to the same key.
                        var request = new PutObjectRequest
                        {
                            BucketName = AppConstants.BucketName,
                            Key = $"tenant_{theoryExam.TenantId}/exam_{theoryExam.Id}/student_{uploadData?.Id}.pdf",
                            InputStream = stream,
                        };
                        string url;

                        var response = await amazonS3.PutObjectAsync(request);
                        url = amazonS3.Config.ServiceURL + request.BucketName + "/" + request.Key;
                        // The attempt is updated only after S3 answers 200. It is set to Saved
                        // with the sheet URL, using a field-name-to-value dictionary.
                        if (response.HttpStatusCode == System.Net.HttpStatusCode.OK)
                        {
                            var teacherSheet = await attemptController.ExamAttemptUpdate(new() { { "Id", uploadData.Id}, { "ActivationId", theoryExam.ActivationId }, { "ETheoryExamStatus", (int)ETheoryExamStatus.Saved }, { "StudentSheet", url } });

                            // A non-empty returned Id counts as success. ButtonName then becomes
                            // "Upload Complete", so the next click takes the submit branch.
                            if (teacherSheet is not null && teacherSheet.Id != Guid.Empty)
                            {
                                dialogTitle = "Upload answer sheet";
                                dialogDescription = "Press Upload Complete button to confirm upload of the answer sheet";
                                isDialogOpen = true;

                                theoryExam.DeleteButtonVisibility = true;
                                theoryExam.ViewButtonVisibility = true;
                                theoryExam.Status = $"{ETheoryExamStatus.SavedOnline}";
                                theoryExam.ButtonName = "Upload Complete";
                                theoryExam.FilePath = url;
                                if (dbContext.TheoryExams.Any(t => t.Id == theoryExam.Id))
                                {
                                    dbContext.TheoryExams.Update(theoryExam);
                                }
                                else
                                {
                                    dbContext.TheoryExams.Add(theoryExam);
                                }
                                await dbContext.SaveChangesAsync();
                                await InvokeAsync(StateHasChanged);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        dialogTitle = "Error";
                        dialogDescription = ex.Message;
                        isDialogOpen = true;
                    }
                    finally
                    {
                        // Only the stream opened here is disposed. The browser stream belongs to
                        // the using block in HandleFileSelected.
                        if (platform != "browser")
                            await stream.DisposeAsync();
                    }
                }
                else
                {
                    dialogTitle = "Error";
                    dialogDescription = "File is not selected.";
                    isDialogOpen = true;
                }
            }
        }
        else
        {
            // Reached when no pending attempt exists and none could be started. For example, 1
            // allowed attempt with one Submitted attempt gives count 1, which is not < 1.
            dialogTitle = "Exam attempts are over";
            dialogDescription = "Your assigned exam attempts are completed you cannot able to give this exam now ";
            isDialogOpen = true;
        }
    }

    /// <summary>
    /// Browser path. Files whose content type is not application/pdf are ignored without a message,
    /// and the read limit passed is 10485760 bytes.
    /// </summary>
    private async Task HandleFileSelected(TheoryExam theoryExam, InputFileChangeEventArgs e)
    {
        var file = e?.File;
        if (file != null && file.ContentType == "application/pdf")
        {
            using var stream = file.OpenReadStream(10485760);
            await UploadAnswerSheet(theoryExam, stream);
        }
    }

    /// <summary>
    /// Acts only when ButtonName is "Upload Complete". A null stream is enough because the submit
    /// branch reads no file.
    /// </summary>
    private async Task HandleUploadClick(TheoryExam theoryExam)
    {
        if (theoryExam.ButtonName == "Upload Complete")
        {
            await UploadAnswerSheet(theoryExam, null);
        }
    }

    /// <summary>
    /// Replaces local attempt rows with the server lists. Theory attempts are matched by Id and
    /// user exam attempts by AttemptGuid. Checked theory attempts are also marked on the given exam
    /// objects.
    /// </summary>
    private async Task GetAttempts(params TheoryExam[] theoryExams)
    {
        var dbContext = await dbContextFactory.CreateDbContextAsync();
        // Sets the ExamType=1 query on the controller before the list call, so only theory exam
        // attempts come back.
        attemptController.WithQuery("ExamType=1");
        var examAttempts = await attemptController.GetExamAttemptUserList();
        if (examAttempts?.Items?.Length > 0)
        {
            var attemptIds = examAttempts.Items.Select(t => t.Id).ToList();
            // Delete-then-insert keeps one local row per server attempt Id. AddRange below inserts
            // the whole server list after this delete.
            await dbContext.TheoryExamsAttempts.Where(ea => attemptIds.Contains(ea.Id)).ExecuteDeleteAsync();
            await dbContext.SaveChangesAsync();
            if (examAttempts.Items.Any(ea => ea.ETheoryExamStatus is ETheoryExamStatus.Checked))
            {
                var attempts = examAttempts.Items.Where(ea => ea.ETheoryExamStatus is ETheoryExamStatus.Checked);
                // Exams are matched on both exam id and playlist id. The first Checked attempt for
                // each match supplies its teacher sheet.
                theoryExams.Where(t => attempts.Any(a => a.ExamId == t.Id && a.PlaylistId == t.PlaylistId)).ToList().ForEach(e =>
                {
                    e.ReortButtonVisibility = true;
                    e.Status = $"{ETheoryExamStatus.Checked}";
                    e.CheckedAnswerPaper = attempts.First(a => a.ExamId == e.Id && a.PlaylistId == e.PlaylistId).TeacherSheet;
                    e.ViewButtonVisibility = true;
                    e.UploadButtonVisibility = false;
                    e.DeleteButtonVisibility = false;
                    dbContext.Update(e);
                });
                await dbContext.SaveChangesAsync();
            }
            dbContext.AddRange(examAttempts.Items);
            await dbContext.SaveChangesAsync();
        }
        try
        {
            var userExamAttempts = await userExamAttemptController.UserExamAttemptList(CurrentCancellationToken);
            if (userExamAttempts?.Items?.Length > 0)
            {
                foreach (var item in userExamAttempts.Items.Select(ea => ea.AttemptGuid))
                {
                    // ExecuteDelete runs immediately, once per attempt, for both the stored answer
                    // data and the attempt row. That clears both before the fresh copies are
                    // added.
                    dbContext.AttemptsData.Where(a => a.AttemptId == item).ExecuteDelete();
                    dbContext.UserExamAttempts.Where(u => u.AttemptGuid == item).ExecuteDelete();
                }
                await dbContext.SaveChangesAsync();
                foreach (var uExams in userExamAttempts.Items)
                {
                    // Every incoming user exam attempt is stored with the Checked status before
                    // insertion.
                    uExams.EAttemptStatus = (short)ETheoryExamStatus.Checked;
                }
                await dbContext.UserExamAttempts.AddRangeAsync(userExamAttempts.Items);
                await dbContext.SaveChangesAsync();

            }
        }

        catch (Exception)
        {

        }

    }

    /// <summary>
    /// Clears the student sheet of this exam's pending attempt on the server and resets the local
    /// row to its upload state. The search uses the exam's UserId and no playlist filter.
    /// </summary>
    private async Task DeleteAnswerSheet(TheoryExam theoryExam)
    {
        var dbContext = await dbContextFactory.CreateDbContextAsync();
        List<TheoryExamAttemptDto>? attempts = null;
        if (dbContext.TheoryExamsAttempts.Any(ea => ea.ExamId == theoryExam.Id && ea.UserId == theoryExam.UserId))
        {
            attempts = dbContext.TheoryExamsAttempts.Where(ea => ea.ExamId == theoryExam.Id && ea.UserId == theoryExam.UserId).ToList();
        }
        var attempt = attempts.FirstOrDefault(ea => ea.ETheoryExamStatus < ETheoryExamStatus.Submitted);
        var filePath = await attemptController.ExamAttemptUpdate(new() { { "Id", attempt.Id }, { "ActivationId", theoryExam.ActivationId }, { "ETheoryExamStatus", (int)ETheoryExamStatus.Saved }, { "StudentSheet", null } });
        // An empty returned Id shows the error dialog. Any other result, including null, shows the
        // success dialog.
        if (filePath?.Id == Guid.Empty)
        {
            dialogTitle = "Error";
            dialogDescription = "Unable to delete! Please try again later.";
            isDialogOpen = true;
        }
        else
        {
            dialogTitle = "Delete Answersheet";
            dialogDescription = "Answersheet has been deleted successfully.";
            isDialogOpen = true;
        }
        // The local reset runs whatever the server returned.
        theoryExam.DeleteButtonVisibility = false;
        theoryExam.ViewButtonVisibility = false;
        theoryExam.ButtonName = "Upload";
        theoryExam.FileIcon = "CloudUpload";
        theoryExam.FilePath = "";
        theoryExam.Status = "";
        dbContext.Update(theoryExam);
        await dbContext.SaveChangesAsync();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Finds the attempt for this exam and playlist, falling back to the user exam attempt for the
    /// exam, and opens its result page.
    /// </summary>
    private async Task ShowReport(TheoryExam theoryExam)
    {

        var dbContext = await dbContextFactory.CreateDbContextAsync();
        TheoryExamAttemptDto? attempt = await dbContext.TheoryExamsAttempts
            .FirstOrDefaultAsync(t => t.ExamId == theoryExam.Id && t.UserId == userId && t.PlaylistId == theoryExam.PlaylistId);
        if (attempt is null)
        {
            UserExamAttemptDto? userAttempt = await dbContext.UserExamAttempts
                .FirstOrDefaultAsync(t => t.ExamId == theoryExam.Id && t.UserId == userId);
            attempt = userAttempt?.ToTheoryExamAttempt();
        }
        // The exam data is fetched but not used here. If no attempt is found, the route ends with
        // an empty id segment.
        await examService.GetExamAsync(theoryExam.Id);
        NavigationManager.NavigateTo($"/exam-result/{attempt?.Id}");
    }

    /// <summary>
    /// Reopens this exam's pending attempt by clearing its sheet on the server and setting it to
    /// Saved. The exam is then marked CheckedOffline and its report button is hidden.
    /// </summary>
    private async Task RecheckAnswerPaper(TheoryExam theoryExam)
    {
        var dbContext = await dbContextFactory.CreateDbContextAsync();
        TheoryExamAttemptDto? attempt = dbContext.TheoryExamsAttempts
            .Where(t => t.ExamId == theoryExam.Id && t.UserId == userId)
            .ToList()
            .FirstOrDefault(t => t.ETheoryExamStatus < ETheoryExamStatus.Submitted);
        if (attempt is null) return;
        attempt = await attemptController.ExamAttemptUpdate(new() { { "Id", attempt.Id }, { "ActivationId", theoryExam?.ActivationId }, { "ETheoryExamStatus", (int)ETheoryExamStatus.Saved }, { "StudentSheet", null } });
        // A null response also passes this test, because null is not equal to Guid.Empty.
        if (attempt?.Id != Guid.Empty)
        {
            dialogTitle = "Upload answer sheet";
            dialogDescription = "Press Upload Complete button to confirm upload of the answer sheet";
            isDialogOpen = true;
            theoryExam.Status = $"{ETheoryExamStatus.CheckedOffline}";
            theoryExam.ReortButtonVisibility = false;
            dbContext.Update(theoryExam);
            await dbContext.SaveChangesAsync();
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Forwards to the base disposal and adds no cleanup of its own.
    /// </summary>
    protected override ValueTask DisposeAsync(bool disposing)
    {
        return base.DisposeAsync(disposing);
    }
}
