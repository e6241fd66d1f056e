/*
 * Lets a signed-in grader open one theory exam attempt, view the student's answer sheet PDF in a
 * script-driven viewer, draw annotations on it, and enter marks and remarks per question. On init
 * it loads the attempt from the offline database and downloads the sheet and any stored
 * annotations from S3-compatible storage into local files. It then builds the question list and
 * the per-question mark rows, taking an attempt-data JSON from storage over local rows and
 * creating default rows when neither exists. RenderPdf hands the PDF to pdfViewerInterop as base64
 * and re-imports the annotation file. The evaluation panel edits the rows in CheckedQuestions in
 * place; Save writes them locally, while Sync and the remark dialog's OK both go through
 * HandleBlockDlgAction to upload annotations and a JSON summary. Only the dialog path also
 * completes the attempt on the server and leaves the page.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Welsatro.Client.Core.Components.Pages.Authorized.TeacherExams;

[Authorize]
[Route("/teacher-exam/{AttemptId:guid}")]
public partial class TeacherExamPage : AppComponentBase
{
    /// <summary>
    /// Page counter shown in the toolbar; UpdatePageInfo overwrites this and TotalPages whenever
    /// the script side reports a page change.
    /// </summary>
    protected int CurrentPage { get; set; } = 1;
    /// <summary>
    /// Flipped by ToggleTouchMode, which is the only place the value is sent to the viewer script,
    /// so the starting true is never pushed on its own.
    /// </summary>
    protected bool IsTouchMode { get; set; } = true;
    /// <summary>
    /// RenderPdf sends this starting mode to the viewer right after initializing it, and
    /// SetAnnotationMode keeps the field and the viewer in step afterwards.
    /// </summary>
    protected string AnnotationMode { get; set; } = "cursor";
    /// <summary>
    /// The color and width defaults match the values preselected in the dropdown markup (#ff0000
    /// and the 2px option).
    /// </summary>
    protected string AnnotationColor { get; set; } = "#ff0000";
    protected int AnnotationWidth { get; set; } = 2;

    /// <summary>
    /// Bound from the route's guid segment; it selects the attempt row, its mark rows and the name
    /// of the attempt-data object in storage.
    /// </summary>
    [Parameter]
    public Guid AttemptId { get; set; }
    /// <summary>
    /// Drives the evaluation panel; saving and starting a submission both close it.
    /// </summary>
    protected bool IsBasicPanelOpen { get; set; }

    /// <summary>
    /// Shared message dialog: error and success paths set the title and text, then open it.
    /// </summary>
    private bool isDialogOpen;
    private string dialogTitle;
    private string dialogDescription;

    /// <summary>
    /// The PDF sits under the downloads folder at the same relative path as its storage key, and
    /// the annotations file uses that path with a .json extension.
    /// </summary>
    private string annotationsFilePath;
    private string pdfFilePath;
    private BitDialog blockDlg;
    /// <summary>
    /// Captured from the blocking dialog content; HandleBlockDlgAction reads the remark from it and
    /// writes a hint into its placeholder.
    /// </summary>
    private BitTextField remarkText;

    /// <summary>
    /// Title of the blocking remark dialog, which UploadCheckedPaper opens through IsOpenDlg and
    /// HandleBlockDlgAction closes.
    /// </summary>
    private string BlockingDlgTitle;
    private string BlockingDlgId { get; set; }

    private string Message;
    private bool IsOpenDlg;

    [AutoInject]
    private IStorageService _storageService;

    [AutoInject]
    private IExamService _examService;

    [AutoInject]
    private IAmazonS3 amazonS3;

    [AutoInject]
    private IExamAttemptController attemptController;

    [AutoInject]
    private IDbContextFactory<OfflineDbContext> OfflineDbContextFactory { get; set; }

    /// <summary>
    /// Loaded without change tracking; HandleBlockDlgAction attaches it again with Update when it
    /// marks the attempt completed.
    /// </summary>
    private TheoryExamAttemptDto AssignedExam { get; set; }
    private List<QuestionDto> Questions { get; set; }
    /// <summary>
    /// One mark row per question. The panel inputs write straight into these objects, so edits
    /// change the list in place until a save stores them.
    /// </summary>
    private List<AttemptDataDto> CheckedQuestions{ get; set; }
    protected int TotalPages { get; set; }

    private int userId;
    /// <summary>
    /// Created only when the attempt has a student sheet; it is passed to the viewer script and
    /// released in DisposeAsync.
    /// </summary>
    private DotNetObjectReference<TeacherExamPage> dotNetHelper;
    /// <summary>
    /// Bucket and key of the student sheet, parsed from its URL in OnInitAsync and left at default
    /// values until then.
    /// </summary>
    private (string serviceUrl, string bucketName, string key) config;

    /// <summary>
    /// Set once the viewer has accepted the PDF; it keeps RenderPdf from initializing the viewer a
    /// second time.
    /// </summary>
    bool isRendered = false;

    /// <summary>
    /// Returns without loading anything for an anonymous user, and that early return also skips
    /// base.OnInitAsync. SingleAsync throws when no attempt, or more than one, matches AttemptId.
    /// Without a student sheet, only the error dialog is prepared; no PDF, questions or marks are
    /// loaded.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        var userPrincipal = (await AuthManager.GetAuthenticationStateAsync()).User;
        if (userPrincipal.IsAuthenticated() == false) return;

        // One context serves the attempt, question and mark-row queries below and is disposed when
        // the method ends.
        await using var dbContext = await OfflineDbContextFactory.CreateDbContextAsync();
        userId = userPrincipal.GetUserId();

        AssignedExam = await dbContext.TheoryExamsAttempts.AsNoTracking().SingleAsync(e => e.Id == AttemptId);

        if (AssignedExam.StudentSheet != null)
        {
            dotNetHelper = DotNetObjectReference.Create(this);
            config = await AssignedExam.StudentSheet.ParseS3CompatibleUrl();

            // Example: a key tenant_1/exam_2/sheet.pdf gives
            // DownloadsFolder/tenant_1/exam_2/sheet.pdf and an annotations file
            // DownloadsFolder/tenant_1/exam_2/sheet.json.
            pdfFilePath = Path.Combine(AppConstants.DownloadsFolder, config.key);
            annotationsFilePath = Path.ChangeExtension(pdfFilePath, ".json");

            // A PDF already on disk is used as is, without checking storage. Annotations, by
            // contrast, are fetched on every open and replace the local file whenever a stored
            // copy exists.
            if (!File.Exists(pdfFilePath)) await DownloadPdfFileAsync();
            await LoadAnnotationsAsync();
            // Questions must be loaded before the mark rows, because default rows are built from
            // Questions.
            Questions = await LoadQuestionsAsync(dbContext);
            CheckedQuestions = await LoadCheckedQuestionsAsync(dbContext);

            // Both lists come from ToListAsync, so neither is null here; once this render
            // succeeds, isRendered makes later RenderPdf calls do nothing but wait.
            if (Questions != null && CheckedQuestions != null && !isRendered) await RenderPdf();
        }
        else
        {
            isDialogOpen = true;
            dialogTitle = "Error";
            dialogDescription = "Student sheet is null.";
        }

        await base.OnInitAsync();
    }

    private async Task DownloadPdfFileAsync()
    {
        try
        {
            // Creates every missing folder for the key's subfolders; nothing happens when they
            // already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(pdfFilePath));

            var request = new GetObjectRequest
            {
                BucketName = config.bucketName,
                Key = config.key
            };

            using (var response = await amazonS3.GetObjectAsync(request))
            {
                await SaveStreamToFileAsync(response.ResponseStream, pdfFilePath);
            }
        }
        catch (Exception ex)
        {
            // Removes a partly written file. Otherwise the File.Exists check in OnInitAsync would
            // skip the download on the next visit. Errors from the delete itself are ignored.
            try { File.Delete(pdfFilePath); } catch { }
            isDialogOpen = true;
            dialogTitle = "Error";
            dialogDescription = ex.Message;
        }
    }

    /// <summary>
    /// Reads questions from the offline table first and returns them when any exist. Only an empty
    /// result triggers the exam service call.
    /// </summary>
    private async Task<List<QuestionDto>> LoadQuestionsAsync(OfflineDbContext dbContext)
    {
        var questions = await dbContext.Questions
            .AsNoTracking()
            .Where(q => q.ExamId == AssignedExam.ExamId)
            .ToListAsync();

        if (questions.Any()) return questions;

        // Template-based exams are requested by a storage path built from tenant, template, user
        // and exam ids; other exams are requested by exam id alone.
        if (AssignedExam.EExamKind == (int)EExamKind.ExamTemplate)
        {
            await _examService
                .GetExamAsync(null, false, $"https://files.cdn.example/ExamTemplate/tenant_{AssignedExam.TenantId}/{AssignedExam.ExamTemplateId}/user_{AssignedExam.UserId}/exam_{AssignedExam.ExamId}");
        }
        else
        {
            await _examService.GetExamAsync(AssignedExam.ExamId);
        }

        // Re-queries the offline table, so the result is whatever the service call left there; it
        // is an empty list, not null, when nothing was stored.
        return await dbContext.Questions
            .AsNoTracking()
            .Where(q => q.ExamId == AssignedExam.ExamId)
            .ToListAsync();
    }

    /// <summary>
    /// Gives stored attempt data priority: LoadAttemptDataFromS3 may first replace the local rows,
    /// then the local table is read.
    /// </summary>
    private async Task<List<AttemptDataDto>> LoadCheckedQuestionsAsync(OfflineDbContext dbContext)
    {
        await LoadAttemptDataFromS3(dbContext);

        var checkedQuestions = await dbContext.AttemptsData
            .AsNoTracking()
            .Where(q => q.AttemptId == AttemptId)
            .ToListAsync();

        // Default rows are created only when neither storage nor the local table had rows for this
        // attempt. They are saved at once, so the next load finds them.
        if (!checkedQuestions.Any() && Questions != null)
        {
            checkedQuestions = await CreateDefaultCheckedQuestions();
            await SaveCheckedQuestionsToDb(dbContext, checkedQuestions);
        }

        return checkedQuestions;
    }

    /// <summary>
    /// Any failure, including a missing object or unreadable JSON, is swallowed. Local rows then
    /// stay as they were, unless the delete below already ran.
    /// </summary>
    private async Task LoadAttemptDataFromS3(OfflineDbContext dbContext)
    {
        try
        {
            // Uses the folder of the student sheet, e.g. tenant_1/exam_2/sheet.pdf gives
            // tenant_1/exam_2/attemptDataDto_{attempt id}.json. Replace turns any backslashes from
            // Path.Combine into the forward slashes the storage key uses.
            var attemptDataKey = Path.Combine(
                Path.GetDirectoryName(config.key),
                $"attemptDataDto_{AssignedExam.Id}.json").Replace('\\', '/');

            var getRequest = new GetObjectRequest
            {
                BucketName = AppConstants.BucketName,
                Key = attemptDataKey
            };

            using var dataResponse = await amazonS3.GetObjectAsync(getRequest);
            using var ms = new MemoryStream();
            await dataResponse.ResponseStream.CopyToAsync(ms);
            // The copy is rewound so deserialization starts at the first byte.
            ms.Seek(0, SeekOrigin.Begin);

            var attemptDto = await JsonSerializer.DeserializeAsync<AttemptDto>(ms);

            if (attemptDto?.AttemptData != null)
            {
                // ExecuteDeleteAsync runs immediately, apart from SaveChangesAsync, so the old
                // rows are gone even if adding the new ones fails. The caller then finds no rows
                // and builds defaults.
                await dbContext.AttemptsData.Where(q => q.AttemptId == AttemptId).ExecuteDeleteAsync();

                await dbContext.AttemptsData.AddRangeAsync(attemptDto.AttemptData);
                await dbContext.SaveChangesAsync();
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Copies the stored annotations object onto the local annotations file, overwriting any file
    /// there. A failed request leaves the local file untouched.
    /// </summary>
    private async Task LoadAnnotationsAsync()
    {
        try
        {
            // String.Replace swaps every "pdf" in the key, e.g. exams/sheet.pdf becomes
            // exams/sheet.json. The bucket is AppConstants.BucketName, not the one parsed from the
            // sheet URL.
            var annotationsKey = config.key.Replace("pdf", "json");
            var getRequest = new GetObjectRequest
            {
                BucketName = AppConstants.BucketName,
                Key = annotationsKey
            };

            using var response = await amazonS3.GetObjectAsync(getRequest);
            await SaveStreamToFileAsync(response.ResponseStream, annotationsFilePath);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Builds one Skipped row per question, with no marks and an empty note, copying ids and
    /// classification fields from the question and user fields from the signed-in grader. Index
    /// falls back to the 1-based position, so a third question with no number gets "3". Returns an
    /// empty list when Questions is null.
    /// </summary>
    private async Task<List<AttemptDataDto>> CreateDefaultCheckedQuestions()
    {
        var userPrincipal = (await AuthManager.GetAuthenticationStateAsync()).User;

        var checkedQuestions = new List<AttemptDataDto>();

        if (Questions != null)
        {
            for (int i = 0; i < Questions.Count; i++)
            {
                checkedQuestions.Add(new AttemptDataDto
                {
                    Index = Questions[i].QuestionNumber ?? Convert.ToString(i + 1),
                    TeacherNote = "",
                    AttemptId = AttemptId,
                    AttemptedStatus = (int)AttemptedStatus.Skipped,
                    ExamId = AssignedExam.ExamId,
                    TotalMarks = Convert.ToInt32(Questions[i].Marks),
                    UserId = userId,
                    QuestionId = Questions[i].Id,
                    ExamSectionId = Questions[i].ExamSectionId,
                    GroupQuestionId = Questions[i].GroupQuestionId,
                    ExamName = AssignedExam.ExamName,
                    UserName = userPrincipal.GetUserName(),
                    UserDisplayName = userPrincipal.GetDisplayName(),
                    DifficultyLevel = Questions[i].DifficultyLevel,
                    BloomIndex = Questions[i].BloomIndex,
                    ContentCategoryId = Questions[i].ContentCategoryId,
                    MarksObtained = null
                });
            }
        }

        return checkedQuestions;
    }

    /// <summary>
    /// Adds every row as new; the only caller uses it when the attempt has no rows yet.
    /// </summary>
    private async Task SaveCheckedQuestionsToDb(OfflineDbContext dbContext, List<AttemptDataDto> checkedQuestions)
    {
        await dbContext.AttemptsData.AddRangeAsync(checkedQuestions);
        await dbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Calls RenderPdf only when no file exists at pdfFilePath; otherwise OnInitAsync has already
    /// attempted the render.
    /// </summary>
    protected override async Task OnAfterFirstRenderAsync()
    {
        if (!File.Exists(pdfFilePath)) await RenderPdf();
        await base.OnAfterFirstRenderAsync();
    }

    /// <summary>
    /// Reads the whole PDF into memory and sends it base64-encoded, which is about a third larger
    /// than the file. Script and file errors are swallowed, and if they occur before isRendered is
    /// set, a later call tries again.
    /// </summary>
    private async Task RenderPdf()
    {
        // Every call waits two seconds, including calls made after the viewer is already
        // initialized.
        await Task.Delay(2000);
        if (isRendered == false)
        {
            try
            {
                var pdfData = await File.ReadAllBytesAsync(pdfFilePath);
                var base64Pdf = Convert.ToBase64String(pdfData);

                // "viewerContainer" and "viewer" are the element ids emitted in BuildRenderTree's
                // markup. dotNetHelper gives the script a handle on this component for JSInvokable
                // calls such as UpdatePageInfo.
                await JSRuntime.InvokeVoidAsync("pdfViewerInterop.initializeFromBase64", dotNetHelper, "viewerContainer", "viewer", base64Pdf);

                // Set before the follow-up calls, so a failure in them still leaves the viewer
                // counted as initialized.
                isRendered = true;

                // Runs only after initializeFromBase64 has returned, so the mode and saved
                // annotations go to the viewer just created.
                await SetAnnotationMode(AnnotationMode);
                await ImportAnnotations();
                StateHasChanged();
            }
            catch (JSException jsEx)
            {
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// Reads the whole file at once into a new MemoryStream positioned at its start.
    /// </summary>
    public static MemoryStream LoadFileToMemory(string filePath)
    {
        return new MemoryStream(File.ReadAllBytes(filePath));
    }

    /// <summary>
    /// With saveToLocalDb true, stores the rows and the annotations locally. Otherwise it runs the
    /// sync path of HandleBlockDlgAction, which uploads without completing the attempt.
    /// </summary>
    public async Task SaveCheckedQuestions(bool saveToLocalDb)
    {
        IsBasicPanelOpen = false;
        await using var dbContext = await OfflineDbContextFactory.CreateDbContextAsync();
        if (saveToLocalDb)
        {
            try
            {
                // Rows loaded earlier were read without tracking, so UpdateRange attaches the list
                // and marks each entry modified by its key. A first save adds the rows instead.
                if (await dbContext.AttemptsData.Where(q => q.AttemptId == AttemptId).CountAsync() > 0)
                    dbContext.AttemptsData.UpdateRange(CheckedQuestions);
                else
                    await dbContext.AttemptsData.AddRangeAsync(CheckedQuestions);
                await dbContext.SaveChangesAsync();
                // Annotations are written only after the rows are saved. An export failure lands
                // in the catch and shows an error, even though the rows were already stored.
                await ExportAnnotations();

                dialogTitle = "Save";
                dialogDescription = "Saved to the database!";
                isDialogOpen = true;
            }
            catch (Exception ex)
            {
                dialogTitle = "Error";
                dialogDescription = ex.Message;
                isDialogOpen = true;
            }
        }
        else
        {
            // A success message appears only when HandleBlockDlgAction returns true, which it does
            // for a sync without exceptions.
            if (await HandleBlockDlgAction(sync: true))
            {
                dialogTitle = "Sync Result";
                dialogDescription = "Result upload Successful!";
                isDialogOpen = true;
            }
        }
    }

    /// <summary>
    /// Only closes the panel and opens the remark dialog; that dialog's OK button does the
    /// submission.
    /// </summary>
    private async Task UploadCheckedPaper()
    {
        IsBasicPanelOpen = false;

        BlockingDlgTitle = "Submit";
        IsOpenDlg = true;
    }

    /// <summary>
    /// Proceeds when the remark field has a value or sync is set; otherwise it shows a hint and
    /// keeps the dialog open. Returns true only for a sync that finished without an exception. A
    /// completed submission returns false and navigates away instead.
    /// </summary>
    private async Task<bool> HandleBlockDlgAction(bool sync = false)
    {
        var comment = remarkText?.Value;
        if ((comment != null) || sync)
        {
            try {
                // Exports the viewer's current drawing first, so the uploaded file holds what is
                // on screen. The local file is deleted after upload, and errors from that delete
                // are ignored.
                await ExportAnnotations();
                var teacherSheet = await S3Upload(annotationsFilePath);
                try
                {
                    File.Delete(annotationsFilePath);
                }
                catch { }
                // Obtained marks count only enabled rows, while max marks sum every row; null
                // marks add nothing. Example: three rows of 10 marks, two enabled with 7 and 8,
                // give 15 of 30 and a Percentage of 50.
                var totalObtained = CheckedQuestions
                    .Where(q => q.IsEnabled == true)
                    .Sum(q => q.MarksObtained);

                var totalMaxMarks = Convert.ToInt32(CheckedQuestions.Sum(q => q.TotalMarks));

                var body = new AttemptDto
                {
                    UserId = userId,
                    AttemptId = AttemptId,
                    AttemptEndDate = DateTimeOffset.Now,
                    ExamId = AssignedExam.ExamId ?? Guid.Empty,
                    ExamAttemptStatus = ExamAttemptStatus.ExamEnded,
                    MarksObtained = totalObtained,
                    TotalQuestion = CheckedQuestions.Count,
                    Percentage = (totalObtained / totalMaxMarks) * 100,
                    MaxMarks = totalMaxMarks,
                    AttemptData = CheckedQuestions
                };

                // The statuses change before serialization. body.AttemptData is this same list, so
                // the JSON carries CheckComplete for enabled rows and Skipped for the rest.
                CheckedQuestions.ForEach(q => q.AttemptedStatus = q.IsEnabled == true ? (int)AttemptedStatus.CheckComplete : (int)AttemptedStatus.Skipped);

                var jsonString = JsonSerializer.Serialize(body);
                // With only a body, S3Upload stores it as attemptDataDto_{attempt id}.json, the
                // file name LoadAttemptDataFromS3 looks for on the next open.
                var attemptJsonPath = await S3Upload(null, jsonString);

                await using var dbContext = await OfflineDbContextFactory.CreateDbContextAsync();
                // Local mark rows are removed after a successful upload, so the next open rebuilds
                // them from the uploaded JSON.
                await dbContext.AttemptsData.Where(q => q.AttemptId == AttemptId).ExecuteDeleteAsync();
                await dbContext.SaveChangesAsync();

                // Only a full submission reports completion to the server, with the remark and
                // both uploaded URLs.
                if(sync == false)
                {
                    var request = new ChangeStatusRequest()
                    {
                        ExamAttemptId = AttemptId,
                        ETheoryExamStatus = (int)ETheoryExamStatus.Completed,
                        ExamId = AssignedExam.ExamId,
                        TeacherNote = comment,
                        TeacherSheet = teacherSheet,
                        ExamAttemptJson = attemptJsonPath,
                        EndDate = DateTime.Now
                    };

                    var response = await attemptController.ChangeStatus(request);

                    // On a non-null response, the cached attempt is marked completed, its accept
                    // button is hidden, it is saved locally, and the page moves to the exam list.
                    if (response != null)
                    {
                        AssignedExam.TeacherNote = comment;
                        AssignedExam.ETheoryExamStatus = ETheoryExamStatus.Completed;
                        AssignedExam.IsAcptBtnVisible = false;

                        dbContext.TheoryExamsAttempts.Update(AssignedExam);
                        await dbContext.SaveChangesAsync();

                        NavigationManager.NavigateTo("/teacher-exams");
                    }
                }
            }
            catch(Exception ex) 
            {
                // Clearing sync makes the method return false, so SaveCheckedQuestions shows no
                // success message over the error.
                sync = false;
                dialogTitle = "Error";
                dialogDescription = ex.Message;
                isDialogOpen = true;
            }
            finally
            {
                // Closes the remark dialog whether the upload worked or failed.
                IsOpenDlg = false;
                StateHasChanged();
            }
        }
        else
        {
            // remarkText is the field captured from the dialog content; the hint appears as its
            // placeholder.
            remarkText.Placeholder = "Please Enter Comment!";
            IsOpenDlg = true;
            StateHasChanged();
        }

        return sync;
    }

    /// <summary>
    /// Keys go under tenant_{TenantId}/exam_{ExamId}/ in AppConstants.BucketName. A file path
    /// appends the file name, so .../sheet.json becomes tenant_1/exam_2/sheet.json. Otherwise a
    /// body is stored as attemptDataDto_{attempt id}.json with a JSON content type. The path wins
    /// when both are given.
    /// </summary>
    private async Task<string> S3Upload(string path = null, string body = null)
    {
        var putRequest = new PutObjectRequest
        {
            BucketName = AppConstants.BucketName,
            Key = $"tenant_{AssignedExam.TenantId}/exam_{AssignedExam.ExamId}/"
        };

        if (path != null)
        {
            var inputStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            var fileName = Path.GetFileName(path);
            putRequest.Key += fileName;
            putRequest.InputStream = inputStream;
        }
        else if (body != null)
        {
            putRequest.Key += $"attemptDataDto_{AssignedExam.Id}.json";
            putRequest.ContentBody = body;
            putRequest.ContentType = "application/json";
        }

        await amazonS3.PutObjectAsync(putRequest);
        // The returned URL is the service URL, bucket and key joined as text, with a slash added
        // only between bucket and key.
        return $"{amazonS3.Config.ServiceURL}{putRequest.BucketName}/{putRequest.Key}";
    }

    /// <summary>
    /// File.Create truncates any existing file, so each call replaces the whole file.
    /// </summary>
    private async Task SaveStreamToFileAsync(Stream inputStream, string filePath)
    {
        await using var outputStream = File.Create(filePath);
        await inputStream.CopyToAsync(outputStream);
        await outputStream.FlushAsync();
    }

    /// <summary>
    /// Flips the flag, then sends the new value to the viewer script.
    /// </summary>
    protected async Task ToggleTouchMode()
    {
        IsTouchMode = !IsTouchMode;
        await JSRuntime.InvokeVoidAsync("pdfViewerInterop.setTouchMode", IsTouchMode);
    }

    protected async Task SetAnnotationMode(string mode)
    {
        AnnotationMode = mode;
        await JSRuntime.InvokeVoidAsync("pdfViewerInterop.setAnnotationMode", mode);
    }

    /// <summary>
    /// Falls back to red when the event carries no value.
    /// </summary>
    protected async Task UpdateAnnotationColor(ChangeEventArgs e)
    {
        AnnotationColor = e.Value?.ToString() ?? "#ff0000";
        await JSRuntime.InvokeVoidAsync("pdfViewerInterop.setAnnotationColor", AnnotationColor);
    }

    /// <summary>
    /// Input that does not parse as a number is ignored and keeps the current width.
    /// </summary>
    protected async Task UpdateAnnotationWidth(ChangeEventArgs e)
    {
        if (int.TryParse(e.Value?.ToString(), out var width))
        {
            AnnotationWidth = width;
            await JSRuntime.InvokeVoidAsync("pdfViewerInterop.setAnnotationWidth", AnnotationWidth);
        }
    }

    protected async Task ClearAnnotations()
    {
        await JSRuntime.InvokeVoidAsync("pdfViewerInterop.clearAnnotations");
    }

    /// <summary>
    /// Writes the viewer's JSON to the local annotations file, replacing it. Errors are rethrown so
    /// SaveCheckedQuestions and HandleBlockDlgAction can report them.
    /// </summary>
    protected async Task ExportAnnotations()
    {
        try
        {
            var json = await JSRuntime.InvokeAsync<string>("pdfViewerInterop.exportAnnotations");
            await File.WriteAllTextAsync(annotationsFilePath, json);
        }
        catch (Exception ex)
        {
            throw;
        }
    }

    /// <summary>
    /// Does nothing when no annotations file exists; read and script errors are swallowed.
    /// </summary>
    protected async Task ImportAnnotations()
    {
        try
        {
            if (File.Exists(annotationsFilePath))
            {
                var json = await File.ReadAllTextAsync(annotationsFilePath);
                await JSRuntime.InvokeVoidAsync("pdfViewerInterop.importAnnotations", json);
            }
        }
        catch (Exception ex)
        {
        }
    }

    protected void TogglePanel()
    {
        IsBasicPanelOpen = !IsBasicPanelOpen;
        StateHasChanged();
    }

    /// <summary>
    /// Uses browser history, so the destination depends on the page the user came from.
    /// </summary>
    protected async Task NavigateBack()
    {
        await JSRuntime.InvokeVoidAsync("history.back");
    }

    /// <summary>
    /// Callable from script through dotNetHelper; it re-renders so the page counter shows the new
    /// values.
    /// </summary>
    [JSInvokable]
    public void UpdatePageInfo(int currentPage, int totalPages)
    {
        CurrentPage = currentPage;
        TotalPages = totalPages;
        StateHasChanged();
    }

    /// <summary>
    /// Disposes the viewer through script, then releases the .NET reference. dotNetHelper is null
    /// when the attempt had no sheet.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await JSRuntime.InvokeVoidAsync("pdfViewerInterop.dispose");
        dotNetHelper?.Dispose();
    }

    protected override async ValueTask DisposeAsync(bool disposing)
    {
        await base.DisposeAsync(disposing);
    }

    /// <summary>
    /// Builds the page by hand with fixed sequence numbers; any new element needs its own number so
    /// render diffing stays stable.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, (string)Localizer["ExamPageTitle"])));
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "page-container");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "pdf-viewer-container");

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "back-button-container");
        builder.OpenElement(9, "button");
        builder.AddAttribute(10, "class", "back-button");
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NavigateBack));
        builder.AddAttribute(12, "title", "Go Back");
        builder.AddContent(13, "← Back");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "toolbar");
        // Plain markup buttons with no Blazor handlers; only their data-mode and class attributes
        // identify them.
        builder.AddMarkupContent(16,
            "<div class=\"toolbar-section annotation-tools\">" +
            "<button data-mode=\"cursor\" class=\"toolbar-button active\">👆</button>" +
            "<button data-mode=\"pen\" class=\"toolbar-button\" aria-label=\"Pen\">✒\uFE0F</button>" +
            "<button data-mode=\"line\" class=\"toolbar-button\">📏</button>" +
            "<button data-mode=\"rect\" class=\"toolbar-button\">🟥</button>" +
            "<button data-mode=\"circle\" class=\"toolbar-button\">🔵</button>" +
            "<button data-mode=\"text\" class=\"toolbar-button\">🔤</button>" +
            "<button data-mode=\"eraser\" class=\"toolbar-button\">🧹</button>" +
            "</div>");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "toolbar-section page-counter-container");
        builder.OpenElement(19, "span");
        builder.AddAttribute(20, "id", "pageCounter");
        builder.AddAttribute(21, "class", "page-counter");
        builder.AddContent(22, "Page ");
        builder.AddContent(23, CurrentPage);
        builder.AddContent(24, " / ");
        builder.AddContent(25, TotalPages);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "toolbar-section toolbar-actions");
        builder.AddMarkupContent(28, "<button id=\"toggleTouchMode\" class=\"toolbar-button\">✏\uFE0F</button>");
        builder.OpenElement(29, "button");
        builder.AddAttribute(30, "type", "button");
        builder.AddAttribute(31, "id", "toggleEvaluationPanel");
        // The "active" class follows IsBasicPanelOpen. Stopping propagation keeps the click from
        // reaching enclosing elements.
        builder.AddAttribute(32, "class", "toolbar-button panel-toggle-btn " + (IsBasicPanelOpen ? "active" : ""));
        builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TogglePanel));
        builder.AddEventStopPropagationAttribute(34, "onclick", true);
        builder.AddAttribute(35, "title", "Toggle Evaluation Panel");
        builder.AddContent(36, "☰");
        builder.CloseElement();

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "dropdown");
        builder.AddMarkupContent(39, "<button class=\"dropdown-toggle toolbar-button\">⋮</button>");
        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "dropdown-menu");
        // Color input and width select are static markup, not bound to UpdateAnnotationColor or
        // UpdateAnnotationWidth.
        builder.AddMarkupContent(42,
            "<div class=\"dropdown-item\"><label>Color</label>" +
            "<input type=\"color\" id=\"colorPicker\" value=\"#ff0000\"></div>" +
            "<div class=\"dropdown-item\"><label>Width</label>" +
            "<select id=\"widthPicker\" class=\"width-picker\">" +
            "<option value=\"1\">1px</option>" +
            "<option value=\"2\" selected>2px</option>" +
            "<option value=\"3\">3px</option>" +
            "<option value=\"5\">5px</option>" +
            "<option value=\"8\">8px</option>" +
            "</select></div>" +
            "<div class=\"dropdown-divider\"></div>");
        builder.OpenElement(43, "button");
        builder.AddAttribute(44, "id", "clearAnnotations");
        builder.AddAttribute(45, "class", "dropdown-button");
        builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearAnnotations));
        builder.AddContent(47, "Clear");
        builder.CloseElement();
        builder.OpenElement(48, "button");
        builder.AddAttribute(49, "id", "exportAnnotations");
        builder.AddAttribute(50, "class", "dropdown-button");
        // ExportAnnotations rethrows its errors, and this button passes it through WrapHandled
        // rather than directly.
        builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, WrapHandled(ExportAnnotations)));
        builder.AddContent(52, "Export");
        builder.CloseElement();
        builder.OpenElement(53, "button");
        builder.AddAttribute(54, "id", "importAnnotations");
        builder.AddAttribute(55, "class", "dropdown-button");
        builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportAnnotations));
        builder.AddContent(57, "Import");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // These ids must match the ones RenderPdf passes to initializeFromBase64.
        builder.AddMarkupContent(58,
            "<div id=\"viewerContainer\" class=\"viewer-container\"><div id=\"viewer\" class=\"pdf-viewer\"></div></div>" +
            "<input type=\"file\" id=\"importFile\" style=\"display: none;\" accept=\".json\">");
        builder.CloseElement();

        builder.OpenComponent<BitPanel>(59);
        builder.AddComponentParameter(60, "Position", (BitPanelPosition?)BitPanelPosition.End);
        builder.AddComponentParameter(61, "Size", (double?)450);
        builder.AddComponentParameter(62, "Blocking", false);
        builder.AddComponentParameter(63, "AutoToggleScroll", true);
        builder.AddComponentParameter(64, "Class", "evaluation-panel");
        builder.AddComponentParameter(65, "IsOpen", IsBasicPanelOpen);
        // IsOpenChanged writes back when the panel closes itself, keeping IsBasicPanelOpen in
        // step.
        builder.AddComponentParameter(66, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => IsBasicPanelOpen = value));
        builder.AddAttribute(67, "ChildContent", (RenderFragment)BuildEvaluationPanel);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<BitDialog>(68);
        builder.AddComponentParameter(69, "Title", dialogTitle);
        builder.AddComponentParameter(70, "Message", dialogDescription);
        builder.AddComponentParameter(71, "IsOpen", isDialogOpen);
        builder.AddComponentParameter(72, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => isDialogOpen = value));
        builder.CloseComponent();

        // Blocking remark dialog with its own buttons hidden; the OK button in its content is its
        // only action.
        builder.OpenComponent<BitDialog>(73);
        builder.AddComponentParameter(74, "IsBlocking", true);
        builder.AddComponentParameter(75, "ShowCancelButton", false);
        builder.AddComponentParameter(76, "ShowCloseButton", false);
        builder.AddComponentParameter(77, "ShowOkButton", false);
        builder.AddComponentParameter(78, "IsOpen", IsOpenDlg);
        builder.AddComponentParameter(79, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => IsOpenDlg = value));
        builder.AddAttribute(80, "ChildContent", (RenderFragment)BuildBlockingDialogContent);
        builder.AddComponentReferenceCapture(81, value => blockDlg = (BitDialog)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders one row per mark entry: the question label, a marks field limited to 0..TotalMarks,
    /// a remark and an enable toggle, all writing straight into the row object. Rows reuse the same
    /// sequence numbers inside the loop, so Blazor matches them by position.
    /// </summary>
    private void BuildEvaluationPanel(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "bit-panel-content");
        builder.AddMarkupContent(2, "<div class=\"panel-header\">Evaluation Panel</div>");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "table");
        builder.AddMarkupContent(5,
            "<div class=\"table-header\">Q.No</div>" +
            "<div class=\"table-header\">Marks</div>" +
            "<div class=\"table-header\">Remark</div>" +
            "<div class=\"table-header\">Enable</div>");

        if (CheckedQuestions != null)
        {
            foreach (var question in CheckedQuestions)
            {
                var maxValue = question.TotalMarks.ToString();

                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "table-row");

                builder.OpenComponent<BitButton>(8);
                builder.AddComponentParameter(9, "Class", "btn");
                builder.AddComponentParameter(10, "IsEnabled", question.IsEnabled);
                builder.AddAttribute(11, "ChildContent", (RenderFragment)(content => content.AddContent(12, question.Index)));
                builder.CloseComponent();

                builder.OpenComponent<BitNumberField<float?>>(13);
                // Shows obtained over total marks, e.g. a 10-mark question with no marks yet shows
                // 0/10.
                builder.AddComponentParameter(14, "Placeholder", question.MarksObtained.GetValueOrDefault().ToString() + "/" + question.TotalMarks.ToString());
                builder.AddComponentParameter(15, "Min", "0");
                builder.AddComponentParameter(16, "Max", maxValue);
                builder.AddComponentParameter(17, "Class", "table-cell");
                builder.AddComponentParameter(18, "IsEnabled", question.IsEnabled);
                builder.AddComponentParameter(19, "Value", question.MarksObtained);
                builder.AddComponentParameter(20, "ValueChanged", EventCallback.Factory.Create<float?>(this, value => question.MarksObtained = value));
                builder.AddComponentParameter(21, "ValueExpression", (Expression<Func<float?>>)(() => question.MarksObtained));
                builder.CloseComponent();

                builder.OpenComponent<BitTextField>(22);
                builder.AddComponentParameter(23, "Placeholder", "Remark");
                builder.AddComponentParameter(24, "Class", "table-cell");
                builder.AddComponentParameter(25, "IsEnabled", question.IsEnabled);
                builder.AddComponentParameter(26, "Value", question.TeacherNote);
                builder.AddComponentParameter(27, "ValueChanged", EventCallback.Factory.Create<string>(this, value => question.TeacherNote = value));
                builder.AddComponentParameter(28, "ValueExpression", (Expression<Func<string>>)(() => question.TeacherNote));
                builder.CloseComponent();

                builder.OpenComponent<BitToggle>(29);
                builder.AddComponentParameter(30, "Class", "table-cell");
                // OnChange re-renders so the other cells of the row pick up the new enabled state.
                builder.AddComponentParameter(31, "OnChange", EventCallback.Factory.Create<bool>(this, StateHasChanged));
                builder.AddComponentParameter(32, "Value", question.IsEnabled);
                builder.AddComponentParameter(33, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => question.IsEnabled = value));
                builder.AddComponentParameter(34, "ValueExpression", (Expression<Func<bool>>)(() => question.IsEnabled));
                builder.CloseComponent();

                builder.CloseElement();
            }
        }

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "bottom-save");

        builder.OpenComponent<BitButton>(37);
        builder.AddComponentParameter(38, "IconName", "DatabaseSync");
        builder.AddComponentParameter(39, "Size", (BitSize?)BitSize.Small);
        // Save keeps rows local, Sync uploads without completing the attempt, and Check Complete
        // opens the remark dialog.
        builder.AddComponentParameter(40, "OnClick", EventCallback.Factory.Create<bool>(this, () => SaveCheckedQuestions(true)));
        builder.AddAttribute(41, "ChildContent", (RenderFragment)(content => content.AddContent(42, "Save")));
        builder.CloseComponent();

        builder.OpenComponent<BitButton>(43);
        builder.AddComponentParameter(44, "IconName", "CloudUpload");
        builder.AddComponentParameter(45, "Size", (BitSize?)BitSize.Small);
        builder.AddComponentParameter(46, "OnClick", EventCallback.Factory.Create<bool>(this, () => SaveCheckedQuestions(false)));
        builder.AddAttribute(47, "ChildContent", (RenderFragment)(content => content.AddContent(48, "Sync")));
        builder.CloseComponent();

        builder.OpenComponent<BitButton>(49);
        builder.AddComponentParameter(50, "IconName", "CheckMark");
        builder.AddComponentParameter(51, "Size", (BitSize?)BitSize.Small);
        builder.AddComponentParameter(52, "OnClick", EventCallback.Factory.Create<bool>(this, UploadCheckedPaper));
        builder.AddAttribute(53, "ChildContent", (RenderFragment)(content => content.AddContent(54, "Check Complete")));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// The captured remarkText is what HandleBlockDlgAction reads, and OK calls that method with
    /// sync false.
    /// </summary>
    private void BuildBlockingDialogContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "margin:10px;");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "dialog-header");
        builder.AddContent(4, BlockingDlgTitle);
        builder.CloseElement();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "dialog-content");
        builder.OpenComponent<BitTextField>(7);
        builder.AddComponentParameter(8, "Placeholder", "Enter your remark...");
        builder.AddComponentParameter(9, "Class", "bit-textfield");
        builder.AddComponentParameter(10, "Multiline", true);
        builder.AddComponentReferenceCapture(11, value => remarkText = (BitTextField)value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "dialog-actions");
        builder.OpenComponent<BitButton>(14);
        builder.AddComponentParameter(15, "OnClick", EventCallback.Factory.Create<bool>(this, HandleBlockDlgAction));
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(content => content.AddContent(17, "OK")));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }
}
