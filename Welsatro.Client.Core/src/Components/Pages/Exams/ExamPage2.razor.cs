/*
 * Runs one exam attempt in a Blazor page against a local EF Core database. On init it loads the
 * exam and the user, finds the activation, picks or creates the attempt, builds one ExamSet row
 * per question and opens the first question, moving past answered ones. Moves between questions go
 * through LoadQuestion, whose FillQuestionData scores and stores the outgoing answer before
 * currentQuestion, currentExamSetDto and the selection fields are replaced. Previous, next and
 * radio changes call SaveCurrentQuestionState before that. Timer ticks arrive through
 * UpdateExamTime, which saves the time left, checks the screen count and submits at zero. Each
 * method that touches the database opens and disposes its own context from the factory.
 */
using Amazon.S3;
using Amazon.S3.Model;
using Bit.BlazorUI;
using Bit.Butil;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.EntityFrameworkCore;
using Microsoft.JSInterop;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Resources;
using System.Security.Claims;
using System.Text.Json;

namespace Welsatro.Client.Core.Components.Pages.Exams;

[Route("/exam2")]
[Route($"/{{culture?}}/exam2")]
[Route("/exam2/{ExamId:guid?}")]
[Route($"/{{culture?}}/exam2/{{ExamId:guid?}}")]
public partial class ExamPage2 : ExamPageBase { }

/// <summary>
/// The exam state and handlers that ExamPage (/exam) and ExamPage2 (/exam2) share; each draws its own markup.
/// </summary>
public abstract partial class ExamPageBase : AppPageBase
{
    [AutoInject] private Window window = default!;
    [AutoInject] private Keyboard keyboard = default!;
    [AutoInject] protected IExamAttemptController attemptController = default!;
    [AutoInject] protected IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] private IExamService examService = default!;
    [AutoInject] protected IAuthTokenProvider tokenProvider = default!;
    [AutoInject] private IAmazonS3 amazonS3 = default!;
    [AutoInject] private ThemeService themeService = default!;
    [AutoInject] private IBitDeviceCoordinator deviceCoordinator = null!;

    [Parameter] public Guid ExamId { get; set; }
    private bool disposed;
    private bool windowClosed;
    protected bool isPanelOpen;
    private bool isQuestionCommonDataOpened;

    /// <summary>
    /// Gates OnLocationChangingHandler and SubmitExamAsync_v1. In the code here it is set true only
    /// when InitAttempt finalises a submitted attempt, and both submit methods clear it.
    /// </summary>
    protected bool isExamInProgress = false;

    /// <summary>
    /// Set from the exam's navigation styles in LoadExamAsync; HandleGoToQuestionClick and
    /// HandleNextButtonClick read them to decide whether the footer Prev button stays enabled.
    /// </summary>
    protected bool isSectionDisabled = false;
    protected bool areQuestionsDisabled = false;
    protected bool isDialog = false;
    protected bool isAutoSubmit = false;

    protected ExamHeader? examHeaderRef;
    protected ExamFooter? examFooterRef;
    protected SectionsAndQuestions? sectionRef;
    /// <summary>
    /// Section id last treated as entered. ShowSectionInstructions compares it with the row on
    /// screen to detect a new section, and StartSectionTimer compares it with the section
    /// component's current section.
    /// </summary>
    private int? currentSection;
    /// <summary>
    /// Furthest SectionIndex reached through HandleGoToQuestionClick when sections are
    /// forward-only; it is seeded after the first render when the first question is shown.
    /// </summary>
    private int? currentSectionIndex;

    protected BitDialog? blockDlg;
    /// <summary>
    /// Id, title and message of the blocking dialog opened by ShowSectionInstructions
    /// ("StartTimers") and UpdateExamTime ("DualScreen"); HandleBlockDlgAction dispatches on
    /// blockDlg's Id.
    /// </summary>
    protected string? BlockingDlgId { get; set; } = default!;
    protected string? BlockingDlgTitle = default!;
    protected string? SuccessMessage = default!;
    protected bool IsOpenDlg = false;
    private IDisposable? _locationChangingRegistration;
    protected bool ShowLastQuestionDialog { get; set; }
    /// <summary>
    /// Time left in seconds when the exam loads, taken from the stored ExamDuration when there is
    /// one.
    /// </summary>
    protected int ExamDurationInSeconds;
    protected ConfirmMessageBox _confirmMessageBox = null!;
    protected ExamDto currentExam = new ExamDto();
    protected bool hasSections;
    protected int totalQuestions;
    /// <summary>
    /// 0-based position in currentQuestionSet, matching ExamSetDto.QuestionIndex;
    /// currentQuestionNumber is the 1-based form that HandleGoToQuestionClick expects back.
    /// </summary>
    protected int currentQuestionIndex;
    protected int currentQuestionNumber => currentQuestionIndex + 1;
    /// <summary>
    /// Holds the chosen option's Id, not its position, and 0 means no choice.
    /// lastSingleOptionSelected keeps the value seen at load so FillQuestionData writes the radio
    /// choice only when it changed.
    /// </summary>
    protected int singleOptionSelected;
    private int lastSingleOptionSelected;
    private int optionSelected;
    protected string ExamDisplayName = string.Empty;
    /// <summary>
    /// Each section that owns at least one row, mapped to its row count; FillQuestionData finds the
    /// current question's section among its keys.
    /// </summary>
    protected Dictionary<ExamSectionDto, int> sectionWiseQuestions = new Dictionary<ExamSectionDto, int>();
    protected QuestionDto currentQuestion = new QuestionDto();
    /// <summary>
    /// ExamSet row of the question on screen; SetQuestionStatus swaps it for the matching instance
    /// held in currentQuestionSet.
    /// </summary>
    private ExamSetDto currentExamSetDto = new ExamSetDto();
    protected List<QuestionOptionDto> currentQuestionOptions = new List<QuestionOptionDto>();
    /// <summary>
    /// Every ExamSet row of this exam and user, ordered by QuestionIndex, loaded once in
    /// LoadExamAsync and kept in step by SetQuestionStatus.
    /// </summary>
    protected List<ExamSetDto> currentQuestionSet = new List<ExamSetDto>();
    protected QuestionCommonDataDto currentQuestionCommonDataDto = new QuestionCommonDataDto();
    /// <summary>
    /// Label tables indexed by an option's 0-based Index in GetPrefix; the padded Roman entries
    /// keep short numerals the same width.
    /// </summary>
    private string[] optionDisplayList_ALPHABETIC = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N" };
    private string[] optionDisplayList_ROMAN_NUMERALS = new string[] { "  I", " II", "III", "IV", "  V", " VI", "VII", "VIII", "IX", "X", "XI", "XII" };
    protected AttemptDto attemptDto = new AttemptDto();
    protected AttemptRequestDto attemptRequest = default!;
    protected bool newAttempt;
    protected int userId;
    private string userName = string.Empty;
    private string displayName = string.Empty;
    private DotNetObjectReference<ExamPage2> _dotNetRef = default!;
    protected string claimsJson = "";
    /// <summary>
    /// Checked option ids as strings for checkbox questions, the same form stored in
    /// AttemptData.SelectedOptions and compared with the correct option ids.
    /// </summary>
    private List<string> SelectedOptions = new();
    protected bool isSubmitDlgOpen = false;
    private bool multiAnswerQustion;
    protected bool showFullCommonData = false;
    /// <summary>
    /// Acts as a "spreadsheet initialised" flag for OnAfterRenderAsync; LoadQuestion lowers it for
    /// each Excel question.
    /// </summary>
    private bool isExcel;
    /// <summary>
    /// inputs holds the question text split at its "..." blanks, and textFieldValues has one slot
    /// per blank, joined into Data by FillQuestionData.
    /// </summary>
    protected string[] textFieldValues = default!;
    protected string[] inputs = default!;
    /// <summary>
    /// Set by GetActivationDetails and left null when no row is found; InitAttempt copies its ids
    /// into attemptRequest and UpdateExamTime reads AllowedSecondScreen.
    /// </summary>
    private ActivationDetail? activation;

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        // A null exam sends the user to /not-found before any attempt state is touched.
        currentExam = await examService.GetExamAsync(ExamId);

        if (currentExam is null)
        {
            NavigationManager.NavigateTo("/not-found");
            return;
        }

        ClaimsPrincipal? user = null;

        // The cascaded authentication state is tried first; AuthManager is asked only when that
        // gave no user.
        if (AuthenticationStateTask is not null)
        {
            user = (await AuthenticationStateTask)?.User;
        }

        if (user is null && AuthManager is not null)
        {
            user = (await AuthManager.GetAuthenticationStateAsync())?.User;
        }

        userId = user.GetUserId();

        // Anonymous users (userId 0) may take public exams; a private exam redirects to sign-in
        // with the current base-relative path as returnUrl.
        if (userId == 0 && currentExam?.Visibility == Welsatro.Shared.Enums.Visibility.Private)
        {
            NavigationManager.NavigateTo($"/sign-in?returnUrl={NavigationManager.ToBaseRelativePath(NavigationManager.Uri)}");
            return;
        }

        // Order matters: InitAttempt copies activation ids into attemptRequest, LoadExamAsync and
        // LoadQuestion read attemptDto.AttemptId set by InitAttempt, and InitAttempt may delete
        // the ExamSet rows that LoadExamAsync then rebuilds.
        await GetActivationDetails();
        await InitAttempt();
        await LoadExamAsync();
        // Registered after every early return, so the redirects above don't pass through
        // OnLocationChangingHandler; DisposeAsync releases the registration.
        _locationChangingRegistration = NavigationManager.RegisterLocationChangingHandler(OnLocationChangingHandler);
    }

    /// <summary>
    /// Resolves the activation in two steps: through the playlist of the user's PlayExams row and
    /// the activation's user, otherwise through a serial key linked to that playlist. When neither
    /// finds a row, activation stays null and UpdateExamTime skips its screen-count check.
    /// </summary>
    private async Task GetActivationDetails()
    {
        await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);


        // Search activation
        var playExam = await dbContext.PlayExams.FirstOrDefaultAsync(e => e.ExamId == ExamId && e.LocalUserId == userId);

        var playlistId = playExam?.PlaylistId;

        activation = await dbContext.Activations.Include(a => a.Activation)
        .Include(a => a.SerialkeyPlaylist)
        .FirstOrDefaultAsync(a => a.PlaylistId == playlistId && a.Activation.UserId == userId);

        // Didn't find any activation with the PlaylistId and UserId
        // Search it in SerialkeyPlaylists and look for the serialkey
        // association  to this PlaylistId.
        // Once we find it, search for the activation we are looking for
        if (activation == null)
        {
            // The fallback matches on the serial key alone, not on the user, and loads the row
            // without the Include calls used above.
            var serialKey = dbContext.SerialkeyPlaylists.FirstOrDefault(a => a.PlaylistId == playlistId)?.SerialKey;
            activation = dbContext.Activations.FirstOrDefault(a => a.SerialKey == serialKey);
        }
    }

    /// <summary>
    /// Chooses the attempt this visit works on among rows for the exam owned by this user or by
    /// userId 0, so an attempt begun anonymously is found after sign-in. It resumes a row, opens a
    /// fresh one with a cleared question layout and full exam time, or finalises a submitted one,
    /// and fills attemptRequest along the way.
    /// </summary>
    private async Task InitAttempt()
    {
        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        try
        {
            var checkAttemptDto = await dbContext.Attempts
                .Where(e => e.ExamId == ExamId &&
                        (e.UserId == userId || e.UserId == 0)).FirstOrDefaultAsync();


            // AttemptIndex starts at 1 and is replaced by the attempt count whenever a new row is
            // added below.
            attemptRequest = new AttemptRequestDto
            {
                AttemptDate = DateTime.UtcNow,
                AttemptIndex = 1,
                ETheoryExamStatus = (int)ExamAttemptStatus.InProgress,
                ExamId = ExamId,
                TenantId = currentExam?.TenantId,
                UserId = userId,
                ActivationId = activation?.Activation?.Id,
                Serialkey = activation?.SerialKey
            };

            if (checkAttemptDto != null)
            {
                switch (checkAttemptDto.ExamAttemptStatus)
                {
                    case ExamAttemptStatus.InProgress:
                    case ExamAttemptStatus.SuspendedBySystem:
                    case ExamAttemptStatus.OutOfSync:
                    case ExamAttemptStatus.Submitted:
                        // A signed-in user takes over the row, so an attempt begun under userId 0
                        // becomes theirs; the ExamSet rows are not touched on this resume path and
                        // attemptRequest.Id stays unset.
                        if (userId > 0)
                        {
                            checkAttemptDto.UserId = userId;
                            dbContext.Update(checkAttemptDto);
                            await dbContext.SaveChangesAsync();
                        }
                        attemptDto = checkAttemptDto;
                        break;

                    // A completed or unattempted last row starts a new attempt. The new row is
                    // saved first so the count includes it: two earlier rows plus this one give
                    // AttemptIndex 3.
                    case ExamAttemptStatus.Completed:
                    case ExamAttemptStatus.UnAttempted:
                        attemptDto = new AttemptDto
                        {
                            AttemptId = Guid.NewGuid(),
                            ExamId = ExamId,
                            AttemptStartDate = DateTimeOffset.UtcNow,
                            AttemptVersion = 1,
                            ExamAttemptStatus = ExamAttemptStatus.UnAttempted,
                            UserId = userId,
                            AccessToken = await tokenProvider.GetAccessToken(),
                            IdToken = claimsJson,
                            AttemptEndDate = DateTimeOffset.UtcNow
                        };

                        await dbContext.Attempts.AddAsync(attemptDto);
                        await dbContext.SaveChangesAsync();

                        attemptRequest.AttemptIndex = await dbContext.Attempts
                            .Where(e => e.ExamId == ExamId &&
                                        (e.UserId == userId || e.UserId == 0))
                            .CountAsync();

                        attemptRequest.Id = attemptDto.AttemptId;

                        // Deleting this user's and userId 0's ExamSet rows makes LoadExamAsync
                        // build a fresh layout with reset section timers. ExecuteDeleteAsync runs
                        // straight against the database, so the SaveChangesAsync after it has
                        // nothing of its own to write.
                        if (await dbContext.ExamSets.AnyAsync(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0)))
                        {
                            await dbContext.ExamSets
                                .Where(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0))
                                .ExecuteDeleteAsync();

                            await dbContext.SaveChangesAsync();
                        }

                        // ExamDuration is the stored time left; setting it back to
                        // ExamDurationInSeconds gives the new attempt the full exam time, which
                        // LoadExamAsync reads.
                        currentExam.ExamDuration = currentExam.ExamDurationInSeconds;
                        dbContext.Update(currentExam);
                        await dbContext.SaveChangesAsync();
                        newAttempt = true;
                        break;


                    default:
                        break;
                }
            }
            else
            {
                // Looks only for Submitted rows, with the same owner filter as the query above.
                var attentSubmitedDto = await dbContext.Attempts
                .Where(e => e.ExamId == ExamId &&
                        e.ExamAttemptStatus == ExamAttemptStatus.Submitted &&
                        (e.UserId == userId || e.UserId == 0)).FirstOrDefaultAsync();


                if (attentSubmitedDto == null)
                {
                    if (await dbContext.ExamSets.AnyAsync(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0)))
                    {
                        await dbContext.ExamSets
                            .Where(es => es.ExamId == ExamId && (es.UserId == userId || es.UserId == 0))
                            .ExecuteDeleteAsync();
                        await dbContext.SaveChangesAsync();
                    }

                    currentExam.ExamDuration = currentExam.ExamDurationInSeconds;
                    dbContext.Update(currentExam);
                    await dbContext.SaveChangesAsync();

                    // A fresh attempt on this path starts InProgress, while the branch above
                    // creates its row as UnAttempted.
                    attemptDto = new AttemptDto
                    {
                        AttemptId = Guid.NewGuid(),
                        ExamId = ExamId,
                        AttemptStartDate = DateTimeOffset.UtcNow,
                        AttemptVersion = 1,
                        ExamAttemptStatus = ExamAttemptStatus.InProgress,
                        UserId = userId,
                        AccessToken = await tokenProvider.GetAccessToken(),
                        IdToken = claimsJson,
                        AttemptEndDate = DateTimeOffset.UtcNow
                    };

                    await dbContext.Attempts.AddAsync(attemptDto);
                    await dbContext.SaveChangesAsync();

                    attemptRequest.AttemptIndex = await dbContext.Attempts
                        .Where(e => e.ExamId == ExamId &&
                                    (e.UserId == userId || e.UserId == 0))
                        .CountAsync();

                    attemptRequest.Id = attemptDto.AttemptId;

                    newAttempt = true;
                }

                else
                {
                    // A submitted attempt is not resumed. For a signed-in user it is reported to
                    // attemptController.StartExam, its id stored under start-exam-{id}, and
                    // SubmitExamAsync_v2 runs at once; an anonymous user keeps the row and the
                    // page loads normally.
                    attemptDto = attentSubmitedDto;

                    if (userId != 0)
                    {
                        attemptDto.UserId = userId;
                        attemptRequest.Id = attemptDto.AttemptId;
                        await attemptController.StartExam(attemptRequest);
                        await StorageService.SetItem($"start-exam-{attemptRequest.Id}", attemptRequest.Id.ToString(), true);

                        isExamInProgress = true;

                        await SubmitExamAsync_v2();
                    }
                }
            }
        }
        finally
        {
            // The context is disposed even when a query or StartExam throws.
            if (dbContext != null)
            {
                await dbContext.DisposeAsync();
            }
        }
    }

    // Lays out the attempt: one ExamSet row per question, in section and question order, made afresh (with the
    // section timers reset) when the attempt has none; the sections with their question counts; the navigation
    // locks; the time left. Then it opens the first question, from which LoadQuestion moves past answered ones.
    private async Task LoadExamAsync()
    {
        await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        var sections = await dbContext.ExamSections.Where(s => s.ExamId == ExamId).OrderBy(s => s.SortOrder).ToListAsync();

        // This check filters on UserId == userId alone, unlike InitAttempt's userId-or-0 filter,
        // so rows kept from an anonymous session are not reused after sign-in and the user gets a
        // new set.
        if (!await dbContext.ExamSets.AnyAsync(es => es.ExamId == ExamId && es.UserId == userId))
        {
            // The sections were loaded through this context, so these reset values are written by
            // the SaveChangesAsync below together with the new rows.
            sections.ForEach(s => { s.SectionDuration = s.SectionDurationInSeconds; s.IsCurrent = 0; });

            // Questions are loaded with ToListAsync before ordering because FindIndex over the
            // in-memory section list can't be translated to SQL. They sort by their section's
            // position, then by their own SortOrder; a question whose section is not in the list
            // gets -1 and sorts first. Sections A, B with questions B1, A2, A1 give A1, A2, B1.
            var questions = (await dbContext.Questions.Where(q => q.ExamId == ExamId).ToListAsync())
                .OrderBy(q => sections.FindIndex(s => s.Id == q.ExamSectionId)).ThenBy(q => q.SortOrder).ToList();

            // QuestionIndex is the position in the whole ordered list and runs on across sections
            // (A1=0, A2=1, B1=2), which LoadQuestion's Skip and HandleGoToQuestionClick rely on.
            await dbContext.ExamSets.AddRangeAsync(questions.Select((q, index) => new ExamSetDto
            {
                ExamId = ExamId,
                ExamSectionId = q.ExamSectionId,
                QuestionId = q.QuestionId,
                SectionIndex = sections.FindIndex(s => s.Id == q.ExamSectionId),
                QuestionIndex = index,
                AttemptedStatus = QuestionAttemptStatus.Unattempted,
                UserId = userId
            }));
            await dbContext.SaveChangesAsync();
        }

        currentQuestionSet = await dbContext.ExamSets.Include(es => es.ExamSection)
            .Where(es => es.ExamId == ExamId && es.UserId == userId)
            .OrderBy(es => es.QuestionIndex).ToListAsync();

        totalQuestions = currentQuestionSet.Count;
        hasSections = currentQuestionSet.Any(es => es.ExamSectionId is not null);
        // Sections without rows are left out: A holding two rows and B one give A→2 and B→1.
        sectionWiseQuestions = sections.Where(s => currentQuestionSet.Any(es => es.ExamSectionId == s.Id))
            .ToDictionary(s => s, s => currentQuestionSet.Count(es => es.ExamSectionId == s.Id));
        isSectionDisabled = currentExam.SectionNavigation == SectionNavigationStyles.FORWARD_ONLY;
        areQuestionsDisabled = currentExam.QuestionNavigation == QuestionNavigationStyles.FORWARD_ONLY;
        ExamDisplayName = currentExam.DisplayName ?? currentExam.Name;
        // A stored ExamDuration, written by UpdateExamTime or a submit, wins over the exam's full
        // length.
        ExamDurationInSeconds = currentExam.ExamDuration ?? currentExam.ExamDurationInSeconds ?? 0;

        if (totalQuestions > 0)
        {
            await LoadQuestion(0);
        }
    }

    /// <summary>
    /// Runs once the footer, header and section components exist. It binds the arrow keys to
    /// previous and next, sets the Prev and Next buttons for the opening position, and toggles away
    /// from the Dark theme.
    /// </summary>
    protected override async Task OnAfterFirstRenderAsync()
    {
        // Register keyboard shortcuts
        keyboard.Add("ArrowLeft", () => HandlePreviousButtonClick());
        keyboard.Add("ArrowRight", () => HandleNextButtonClick());

        sectionRef?.DisablePanel(currentQuestionIndex + 1);

        if (examFooterRef is not null)
        {
            // Only when the first question is on screen; if LoadExamAsync already moved past
            // answered questions, currentSection is set later by ShowSectionInstructions.
            if (currentQuestionIndex == 0)
            {
                currentSection = currentExamSetDto?.ExamSectionId;
                currentSectionIndex = currentExamSetDto?.SectionIndex;
                examFooterRef.GetPrevButton().IsEnabled = false;
            }

            if (currentQuestionIndex == totalQuestions - 1)
            {
                examFooterRef.GetNextButton().IsEnabled = false;
            }

            StateHasChanged();
        }

        if (await themeService.GetCurrentTheme() == AppThemeType.Dark)
        {
            await themeService.ToggleTheme();
        }

        await base.OnAfterFirstRenderAsync();
    }

    /// <summary>
    /// LoadQuestion lowers isExcel for each Excel question, so the first render after loading one
    /// calls initializeSpreadsheet, and raising it here stops later renders from calling it again.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (currentQuestion?.QuestionType == QuestionTypes.Excel) // Spreadsheet exam
        {
            if (!isExcel)
            {
                await JSRuntime.InvokeVoidAsync("initializeSpreadsheet");
            }

            isExcel = true;
        }

        await base.OnAfterRenderAsync(firstRender);
    }

    #region "Methods"

    protected async Task HandleToggleMenu()
    {
        isPanelOpen = !isPanelOpen;
        StateHasChanged();
    }

    protected void ToggleCommonData()
    {
        showFullCommonData = !showFullCommonData;
    }

    /// <summary>
    /// Moves the page to the question at questionIndex. It first lets FillQuestionData store the
    /// answer of the question still in currentQuestion, then replaces the row, question and
    /// options, restores the stored answer and sets the row's status. With operation "DESELECT" it
    /// instead deletes the current question's stored answer and leaves the position unchanged.
    /// Unless isPreviousNavigation is set, an answered question is skipped forward.
    /// </summary>
    private async Task LoadQuestion(int questionIndex, string operation = "", bool isPreviousNavigation = false)
    {
        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        var attemptData = null as AttemptDataDto;

        try
        {
            if (operation == "DESELECT")
            {
                // Removes the data stored for Question being not visited
                attemptData = await dbContext.AttemptsData
                    .FirstOrDefaultAsync(e => e.ExamId == ExamId &&
                                            e.AttemptId == attemptDto!.AttemptId &&
                                            e.QuestionId == currentQuestion!.Id);

                if (attemptData != null)
                {
                    dbContext.AttemptsData.Remove(attemptData);
                    await dbContext.SaveChangesAsync();
                }

                // NotAttempted marks a cleared answer, unlike SkippedAfterViewing, which the
                // normal path sets for a viewed question with no answer.
                await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.NotAttempted);

                singleOptionSelected = 0;
            }
            else
            {
                // Must run before currentQuestion and currentQuestionOptions are replaced below,
                // since it scores and stores the outgoing question from them.
                await FillQuestionData();

                currentQuestionIndex = questionIndex;

                // Skip(questionIndex) over the rows ordered by QuestionIndex picks the row at that
                // position; an index past the end gives null.
                currentExamSetDto = await dbContext.ExamSets
                        .Where(es => es.ExamId == ExamId &&
                                    (es.UserId == userId))
                        .OrderBy(es => es.QuestionIndex)
                        .Skip(questionIndex)
                    .FirstOrDefaultAsync();

                currentQuestion = await dbContext.Questions
                .FirstOrDefaultAsync(e => e.ExamId == ExamId &&
                                        e.QuestionId == currentExamSetDto!.QuestionId);

                currentQuestionOptions = await dbContext.QuestionOptions
                .Where(e => e.QuestionId == currentQuestion!.QuestionId &&
                            e.ExamId == ExamId)
                .OrderBy(e => e.SortOrder)
                .ToListAsync();

                // For these choice types the stored option ids become checked options and entries
                // of SelectedOptions again; Single throws unless each stored id matches exactly
                // one option of the question.
                if (currentQuestion?.QuestionType == QuestionTypes.SingleOption || currentQuestion?.QuestionType == QuestionTypes.ExactMatch)
                {
                    SelectedOptions.Clear();
                    multiAnswerQustion = true;

                    attemptData = await dbContext.AttemptsData
                        .FirstOrDefaultAsync(e => e.ExamId == ExamId &&
                                                e.AttemptId == attemptDto.AttemptId &&
                                                e.QuestionId == currentQuestion.Id);

                    if (attemptData?.SelectedOptions != null)
                    {
                        foreach (var option in attemptData.SelectedOptions)
                        {
                            var itemOption = currentQuestionOptions.Single(o => o.Id.ToString() == option);

                            itemOption.IsChecked = true;

                            SelectedOptions.Add(itemOption.Id.ToString());
                        }
                    }
                }
                else
                {
                    // isExcel is raised for the non-choice types and lowered only for Excel, which
                    // makes OnAfterRenderAsync initialise the spreadsheet after this render.
                    isExcel = true;
                    multiAnswerQustion = false;

                    if (currentQuestion?.QuestionType == QuestionTypes.Excel)
                    {
                        isExcel = false;
                    }
                    else if (currentQuestion?.QuestionType == QuestionTypes.MultipleFillInTheBlanks)
                    {
                        // The text is cut at each "..." marker, giving one more piece than there
                        // are blanks: "A ... B ... C" gives three pieces and two input slots.
                        inputs = currentQuestion?.QuestionText?.Split("...");
                        textFieldValues = new string[inputs.Length - 1];
                    }
                }

                currentQuestionCommonDataDto = await dbContext.QuestionCommonData
                  .FirstOrDefaultAsync(e => e.ExamId == currentQuestion!.ExamId &&
                                      e.Id == currentQuestion!.QuestionCommonDataId);

                // Retrieve the current attempt data
                attemptData = await dbContext.AttemptsData
                    .FirstOrDefaultAsync(e => e.ExamId == ExamId &&
                                            e.AttemptId == attemptDto.AttemptId &&
                                            e.QuestionId == currentQuestion.Id);

                // Runs before the status is set below, so the first row of a section not yet
                // entered still reads Unattempted when ShowSectionInstructions checks it.
                if (hasSections)
                {
                    await ShowSectionInstructions();
                }

                if (attemptData != null && attemptData.SelectedOptions != null)
                {
                    // The first stored option is parsed as an int into singleOptionSelected; for a
                    // checkbox question that is the first checked id. A stored but empty list
                    // counts as viewed and skipped.
                    if (attemptData.SelectedOptions.Count() > 0)
                    {
                        singleOptionSelected = Convert.ToInt32(attemptData.SelectedOptions[0]);
                        await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.AttemptedAndSaved);
                    }
                    else
                    {
                        singleOptionSelected = 0;
                        await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.SkippedAfterViewing);
                    }
                }
                else
                {
                    singleOptionSelected = 0;
                    await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.SkippedAfterViewing);
                }

                lastSingleOptionSelected = singleOptionSelected;

                // Moving forward onto an answered question that is not the last saves it and goes
                // on after 300 ms, which can chain: with questions 0 and 1 answered and 2 not,
                // LoadQuestion(0) ends on question 2. Previous and jump navigation pass
                // isPreviousNavigation so the user stays where they asked.
                if (!isPreviousNavigation &&
                    singleOptionSelected != 0 &&
                    currentQuestionIndex < totalQuestions - 1)
                {
                    await SaveCurrentQuestionState();
                    await Task.Delay(300);
                    await HandleNextButtonClick();
                }
            }
        }
        finally
        {
            if (dbContext != null)
            {
                await dbContext.DisposeAsync();
            }
        }
    }





    protected void CloseLastQuestionDialog()
    {
        ShowLastQuestionDialog = false;
    }

    // Function to fill answers and status for current and previous answers
    private async Task FillQuestionData()
    {
        using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
        string[]? selectedoption = null;
        string[]? selectedoptionIndex = null;
        var isCorrect = false;
        // Correct options as id strings, the same form as SelectedOptions.
        var rightAnswers = currentQuestionOptions?.Where(o => o.IsCorrect == true).Select(o => o.Id.ToString()).ToArray();
        var section = sectionWiseQuestions.Keys.FirstOrDefault(s => s.Id == currentQuestion.ExamSectionId);
        var data = "";
        // A radio choice changed since load: its id is appended to any checked ids, and
        // correctness compares it only with the first correct option.
        if (singleOptionSelected != 0 && singleOptionSelected != lastSingleOptionSelected)
        {
            selectedoption = SelectedOptions.Append(singleOptionSelected.ToString()).ToArray();
            if (rightAnswers.Any())
            {
                isCorrect = rightAnswers[0] == singleOptionSelected.ToString();
            }
            selectedoptionIndex = [currentQuestionOptions?.FirstOrDefault(o => o.Id == singleOptionSelected)?.Index.ToString()];
        }
        else if (currentQuestion is not null &&
                currentQuestion?.QuestionType is QuestionTypes.SingleOption)
        {

            // SingleOption counts as correct when at least one option is checked and every checked
            // one is correct; correct {5} with checked {5, 7} gives false.
            isCorrect = SelectedOptions.Any() && SelectedOptions.All(i => rightAnswers
                .Any(id => i == id));

        }
        else if (currentQuestion is not null &&
                currentQuestion?.QuestionType is QuestionTypes.ExactMatch)
        {
            // ExactMatch counts as correct when no correct option id is missing from
            // SelectedOptions.
            isCorrect = !rightAnswers.Except(SelectedOptions).Any();
        }
        else if (currentQuestion is not null &&
            currentQuestion?.QuestionType is QuestionTypes.MultipleFillInTheBlanks)
        {
            // Non-null blank values are joined, each followed by a comma: ["a", null, "b"] gives
            // "a,b,".
            foreach (var item in textFieldValues)
            {
                if (item is not null)
                {
                    data += item + ",";
                }
            }
        }

        // For choice types a non-empty SelectedOptions replaces any selection built above, and the
        // stored indexes are the Index values of the checked options.
        if (currentQuestion?.QuestionType is QuestionTypes.SingleOption or QuestionTypes.ExactMatch)
        {
            if (SelectedOptions?.Count > 0)
            {
                selectedoption = SelectedOptions.ToArray();
                var selectedOptions = currentQuestionOptions?.Where(o => SelectedOptions.Any(id => id == o.Id.ToString()));
                selectedoptionIndex = selectedOptions?.Select(o => o.Index.ToString())?.ToArray();
            }
        }

        // Nothing is written when there is neither a selection nor fill-in text.
        if (!(selectedoption == null && (string.IsNullOrEmpty(data) || data.Equals("[]"))))
        {
            var attemptData = await dbContext.AttemptsData
            .FirstOrDefaultAsync(e => e.ExamId == ExamId &&
                                    e.AttemptId == attemptDto.AttemptId &&
                                    e.QuestionId == currentQuestion.Id);

            if (attemptData != null)
            {
                attemptData.SelectedOptions = selectedoption?.ToArray();
                attemptData.AttemptedStatus = (int)QuestionAttemptStatus.AttemptedAndSaved;
                attemptData.QuestionAttemptedEnd = DateTimeOffset.Now;
                attemptData.SectionAttemptedEnd = currentQuestion.ExamSectionId == null ? null : DateTimeOffset.Now;
                // Duration is end minus start of this question's row; for a row with a section it
                // is then replaced by the section's end minus start.
                attemptData.QuestionAttemptedDurationInSeconds = Convert.ToInt64((attemptData.QuestionAttemptedEnd - attemptData.QuestionAttemptedStart).Value.TotalSeconds);

                if (attemptData.ExamSectionId != null)
                    attemptData.QuestionAttemptedDurationInSeconds = Convert.ToInt64((attemptData.SectionAttemptedEnd - attemptData.SectionAttemptedStart).Value.TotalSeconds);

                // ?: binds looser than ??, so a correct answer earns the question's Marks,
                // otherwise the radio option's Weightage times Marks, or 0 when no option matches;
                // a Weightage of 0.5 on a 4-mark question gives 2.
                attemptData.MarksObtained = isCorrect
                    ? currentQuestion?.Marks
                    : currentQuestionOptions?.FirstOrDefault(o => o.Id == singleOptionSelected)?.Weightage * currentQuestion?.Marks ?? 0;

                attemptData.SelectedOptionIndex = selectedoptionIndex?.ToArray();
                attemptData.Data = data;
                dbContext.AttemptsData.Update(attemptData);
            }
            else
            {
                // A new row gets start times of now and the correct answers; the exam name prefers
                // DisplayName while the section name prefers Name.
                attemptData = new AttemptDataDto
                {
                    AttemptId = attemptDto.AttemptId,
                    ExamId = ExamId,
                    ExamSectionId = currentQuestion.ExamSectionId,
                    QuestionId = currentQuestion.Id,
                    GroupQuestionId = currentQuestion.GroupQuestionId,
                    AttemptedStatus = (int)QuestionAttemptStatus.AttemptedAndSaved,
                    QuestionAttemptedStart = DateTimeOffset.Now,
                    SectionAttemptedStart = currentQuestion.ExamSectionId == null ? null : DateTimeOffset.Now,
                    SelectedOptions = selectedoption?.ToArray(),
                    ExamName = currentExam?.DisplayName ?? currentExam?.Name,
                    SectionName = section?.Name ?? section?.DisplayName,
                    GroupName = currentQuestionCommonDataDto?.Name,
                    RightAnswer = rightAnswers,
                    MarksObtained = isCorrect
                        ? currentQuestion?.Marks
                        : currentQuestionOptions?.FirstOrDefault(o => o.Id == singleOptionSelected)?.Weightage * currentQuestion?.Marks ?? 0,
                    UserId = userId,
                    UserName = userName,
                    UserDisplayName = displayName,
                    QuestionIndex = currentQuestion.Index,
                    SelectedOptionIndex = selectedoptionIndex?.ToArray(),
                    Data = data
                };
                await dbContext.AttemptsData.AddAsync(attemptData);
            }

            await dbContext.SaveChangesAsync();

            // Record that the current question was answered
            await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.AttemptedAndSaved);

            // Cleared so this question's checked ids are not carried into the next one.
            SelectedOptions?.Clear();
        }

    }

    /// <summary>
    /// Changes the status on the row held in currentQuestionSet, so the in-memory list and the
    /// database agree, and makes that instance currentExamSetDto. examSetId must be present in
    /// currentQuestionSet; Update on a fresh context writes the whole row.
    /// </summary>
    private async Task SetQuestionStatus(int examSetId, QuestionAttemptStatus questionAttemptStatus)
    {
        currentExamSetDto = currentQuestionSet.Find(cqs => cqs.ExamSetId == examSetId);

        currentExamSetDto.AttemptedStatus = questionAttemptStatus;

        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        try
        {
            dbContext.ExamSets.Update(currentExamSetDto);
            await dbContext.SaveChangesAsync();
        }
        finally
        {
            if (dbContext != null)
            {
                await dbContext.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Takes a 1-based question number; numbers outside 1..totalQuestions load nothing but still
    /// reset the buttons. isPreviousNavigation keeps the jump from auto-advancing.
    /// </summary>
    protected async Task HandleGoToQuestionClick(int questionIndex)
    {
        questionIndex = questionIndex - 1;

        if (questionIndex >= 0 && questionIndex < totalQuestions)
        {
            await LoadQuestion(questionIndex, isPreviousNavigation: true);
        }

        if (examFooterRef is not null)
        {
            examFooterRef.GetNextButton().IsEnabled = true;
            examFooterRef.GetPrevButton().IsEnabled = true;

            // Forward-only sections with free question movement: currentSectionIndex keeps the
            // furthest section reached, and Prev is disabled on a question from an earlier section
            // or on the first question of that section. If the furthest section starts at
            // QuestionIndex 4, jumping to number 5 disables Prev.
            if (hasSections && isSectionDisabled && !areQuestionsDisabled)
            {
                if (currentExamSetDto.SectionIndex > currentSectionIndex)
                {
                    currentSectionIndex = currentExamSetDto.SectionIndex;
                }

                if (currentExamSetDto.SectionIndex < currentSectionIndex ||
                    currentQuestionSet.Where(s => s.SectionIndex == currentSectionIndex).Min(s => s.QuestionIndex) == questionIndex)
                {
                    examFooterRef.GetPrevButton().IsEnabled = false;
                }
                else
                {
                    examFooterRef.GetPrevButton().IsEnabled = true;
                }
            }
            else if (areQuestionsDisabled)
            {
                examFooterRef.GetPrevButton().IsEnabled = false;
            }

            // These checks run last so the first and last positions override the rules above.
            if (questionIndex == totalQuestions - 1)
            {
                examFooterRef.GetNextButton().IsEnabled = false;
            }

            if (currentQuestionIndex == 0)
            {
                examFooterRef.GetPrevButton().IsEnabled = false;
            }
        }

        await InvokeAsync(() => StateHasChanged());
    }

    /// <summary>
    /// Saves the question on screen, then loads the one before without auto-advance; LoadQuestion's
    /// FillQuestionData then completes the row that SaveCurrentQuestionState just wrote.
    /// </summary>
    protected async Task HandlePreviousButtonClick()
    {
        if (currentQuestionIndex > 0)
        {
            await SaveCurrentQuestionState();
            await LoadQuestion(currentQuestionIndex - 1, isPreviousNavigation: true);

            StateHasChanged();
        }
    }

    /// <summary>
    /// Loading the next question may auto-advance further past answered ones; Prev comes back on
    /// unless questions are forward-only.
    /// </summary>
    protected async Task HandleNextButtonClick()
    {
        if (currentQuestionIndex < totalQuestions - 1)
        {
            await SaveCurrentQuestionState();
            await LoadQuestion(currentQuestionIndex + 1);

            if (examFooterRef is not null && !areQuestionsDisabled)
            {
                examFooterRef.GetPrevButton().IsEnabled = true;
            }

            StateHasChanged();
        }
    }

    // Save current state before moving to next or previous question
    private async Task SaveCurrentQuestionState()
    {
        if (currentQuestion is null || currentExamSetDto is null) return;

        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
        try
        {
            // The row is first marked SkippedAfterViewing and raised to AttemptedAndSaved only
            // when something is written below, so a non-choice question without a radio choice
            // stays skipped.
            await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.SkippedAfterViewing);

            // Choice types are written even with nothing checked: an empty option list is saved,
            // which LoadQuestion later reads as SkippedAfterViewing. Other types store the radio
            // id as a one-item list. Only ids, status and times are set here; FillQuestionData may
            // later add marks, indexes and text.
            if (singleOptionSelected > 0 || currentQuestion?.QuestionType == QuestionTypes.SingleOption || currentQuestion?.QuestionType == QuestionTypes.ExactMatch)
            {
                var attemptDataDto = await dbContext.AttemptsData
                    .FirstOrDefaultAsync(e => e.ExamId == ExamId &&
                                            e.AttemptId == attemptDto.AttemptId &&
                                            e.QuestionId == currentQuestion.Id);

                if (attemptDataDto == null)
                {
                    attemptDataDto = new AttemptDataDto
                    {
                        ExamId = ExamId,
                        AttemptId = attemptDto.AttemptId,
                        QuestionId = currentQuestion.Id,
                        SelectedOptions = currentQuestion?.QuestionType == QuestionTypes.SingleOption || currentQuestion?.QuestionType == QuestionTypes.ExactMatch ? SelectedOptions.ToArray() : new[] { singleOptionSelected.ToString() },
                        AttemptedStatus = (int)QuestionAttemptStatus.AttemptedAndSaved,
                        QuestionAttemptedStart = DateTimeOffset.Now,
                        SectionAttemptedStart = currentQuestion.ExamSectionId is null ? null : DateTimeOffset.Now,
                        QuestionAttemptedEnd = DateTimeOffset.Now,
                        SectionAttemptedEnd = currentQuestion.ExamSectionId is null ? null : DateTimeOffset.Now,
                    };

                    await dbContext.AttemptsData.AddAsync(attemptDataDto);
                }
                else
                {
                    attemptDataDto.SelectedOptions = currentQuestion?.QuestionType == QuestionTypes.SingleOption || currentQuestion?.QuestionType == QuestionTypes.ExactMatch ? SelectedOptions.ToArray() : new[] { singleOptionSelected.ToString() };
                    attemptDataDto.AttemptedStatus = (int)QuestionAttemptStatus.AttemptedAndSaved;
                    attemptDataDto.QuestionAttemptedEnd = DateTimeOffset.Now;

                    if (currentQuestion.ExamSectionId != null)
                    {
                        attemptDataDto.SectionAttemptedEnd = DateTimeOffset.Now;
                    }

                    // Update the database
                    dbContext.AttemptsData.Update(attemptDataDto);
                }

                await dbContext.SaveChangesAsync();

                await SetQuestionStatus(currentExamSetDto.ExamSetId, QuestionAttemptStatus.AttemptedAndSaved);
            }
        }
        finally
        {
            if (dbContext != null)
            {
                await dbContext.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// The argument is not read, and LoadQuestion's DESELECT path ignores the index it is given, so
    /// the current question stays on screen with its stored answer deleted and its row set to
    /// NotAttempted.
    /// </summary>
    protected async Task HandleDeselectButtonClick(int questionIndex)
    {
        if (currentQuestionIndex <= totalQuestions - 1)
        {
            await LoadQuestion(currentQuestionIndex + 1, "DESELECT");
        }
    }

    protected async Task HandleReviewButtonClick()
    {
        await Task.Delay(100);
    }

    /// <summary>
    /// Saves the question on screen first. When the header reports an elapsed time of 0, isDialog
    /// is raised for one second and the exam is submitted without asking; otherwise isSubmitDlgOpen
    /// opens the confirmation.
    /// </summary>
    protected async Task HandleSubmitButtonClick()
    {
        await SaveCurrentQuestionState();
        if (examHeaderRef?.GetElapsedTime() == 0)
        {
            isDialog = true;
            StateHasChanged();
            await Task.Delay(1000);
            isDialog = false;
            isAutoSubmit = true;
            await SubmitExamAsync_v2();
        }
        else
        {
            isAutoSubmit = false;
            isSubmitDlgOpen = true;
        }
    }

    /// <summary>
    /// Maps an option's 0-based Index to its label by the exam's display type: Index 2 gives "C. ",
    /// "III. " or "3. ". The tables hold 14 letters and 12 numerals, so Index must stay below those
    /// counts for those types.
    /// </summary>
    protected string GetPrefix(QuestionOptionDto item)
    {
        var index = currentExam.OptionDisplayType switch
        {
            OptionDisplayTypes.ALPHABETIC => optionDisplayList_ALPHABETIC[item.Index],
            OptionDisplayTypes.ROMAN_NUMERALS => optionDisplayList_ROMAN_NUMERALS[item.Index],
            _ => (item.Index + 1).ToString()
        };
        return index + ". ";
    }

    #endregion "Methods"


    #region "Exam Submit"
    /// <summary>
    /// Closes the attempt locally. It flushes the answer on screen through LoadQuestion, stores the
    /// exam id under exam-id-submit, marks the attempt OutOfSync and saves the header's elapsed
    /// time as the exam's ExamDuration. An anonymous user is sent to sign-in with the attempt left
    /// OutOfSync, a status that InitAttempt's resume branch gives to a signed-in user who opens the
    /// exam again. Otherwise the end date, final status and the ExamGiven flag are saved before the
    /// page leaves.
    /// </summary>
    protected async Task SubmitExamAsync_v2(bool suspendExam = false)
    {
        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);


        try
        {

            // Calling this again just in case user didn't go to other questions
            await LoadQuestion(currentQuestionIndex);

            await StorageService.SetItem("exam-id-submit", ExamId.ToString(), true);


            attemptDto.ExamAttemptStatus = ExamAttemptStatus.OutOfSync;
            dbContext.Update(attemptDto);


            currentExam.ExamDuration = examHeaderRef?.GetElapsedTime();
            dbContext.Update(currentExam);
            await dbContext.SaveChangesAsync();

            if (userId == 0)
            {
                NavigationManager.NavigateTo("/sign-in");
                return;
            }


            attemptDto.AttemptEndDate = DateTimeOffset.UtcNow;

            // suspendExam picks SuspendedBySystem over OutOfSync; InitAttempt resumes both rather
            // than starting a new attempt.
            if (!suspendExam)
            {
                attemptDto.ExamAttemptStatus = ExamAttemptStatus.OutOfSync;
            }
            else
            {
                attemptDto.ExamAttemptStatus = ExamAttemptStatus.SuspendedBySystem;
            }

            var playExam = await dbContext.PlayExams.FirstOrDefaultAsync(c => c.ExamId == ExamId && c.LocalUserId == Convert.ToInt32(userId));

            if (playExam is not null)
            {
                playExam.ExamGiven = true;
                dbContext.Update(playExam);
                dbContext.SaveChanges();
            }

            dbContext.Update(attemptDto);

            await dbContext.SaveChangesAsync();

            // Cleared before leaving so OnLocationChangingHandler lets the move through without a
            // prompt.
            isExamInProgress = false;

            // On the windows platform FINISH_EXAM is published instead of navigating to the submit
            // page.
            if (await deviceCoordinator.GetPlatformNameAsync() == "windows")
            {
                PubSubService.Publish("FINISH_EXAM");
            }
            else
            {
                NavigationManager.NavigateTo($"/exam-submit/{ExamId}");
            }
        }
        finally
        {
            if (dbContext != null)
            {
                await dbContext.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Does nothing unless isExamInProgress. After flushing the answer on screen, an anonymous
    /// attempt is marked Submitted, its time saved, the exam id stored and the user sent to
    /// sign-in. A signed-in attempt is closed as UnAttempted or SuspendedBySystem, and the attempt
    /// and its answer rows are written as two JSON objects to S3, keyed by the attempt id, before
    /// the report is shown.
    /// </summary>
    private async Task SubmitExamAsync_v1(bool suspendExam = false)
    {
        if (!isExamInProgress)
        {
            return;
        }

        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);


        try
        {

            // Calling this again just in case user didn't go to other questions
            await LoadQuestion(currentQuestionIndex);

            if (userId == 0)
            {
                attemptDto.ExamAttemptStatus = ExamAttemptStatus.Submitted;
                dbContext.Update(attemptDto);


                currentExam.ExamDuration = examHeaderRef?.GetElapsedTime();
                dbContext.Update(currentExam);
                await dbContext.SaveChangesAsync();

                await StorageService.SetItem("exam-id-submit", ExamId.ToString(), true);
                NavigationManager.NavigateTo("/sign-in");
                return;
            }


            attemptDto.AttemptEndDate = DateTimeOffset.UtcNow;

            if (!suspendExam)
            {
                attemptDto.ExamAttemptStatus = ExamAttemptStatus.UnAttempted;
            }
            else
            {
                attemptDto.ExamAttemptStatus = ExamAttemptStatus.SuspendedBySystem;
            }

            // Saves user data on S3 Bucket
            List<AttemptDataDto> attemptDataDto = await dbContext.AttemptsData
            .Where(e => e.ExamId == ExamId && e.AttemptId == attemptDto.AttemptId).ToListAsync();

            // Each answer row's status is set to Unattempted before serialising, so the uploaded
            // copy carries that value.
            attemptDataDto.ForEach(a =>
            {
                a.AttemptedStatus = (int)QuestionAttemptStatus.Unattempted;
            });

            // Complete user attempt dto and attemptData dto to be sent
            var attemptDtoJson = JsonSerializer.Serialize(attemptDto);
            var attemptDataDtoJson = JsonSerializer.Serialize(attemptDataDto);

            var bucketName = "rioexamuserattempts";

            dbContext.Update(attemptDto);
            dbContext.SaveChanges();


            currentExam.ExamDuration = examHeaderRef?.GetElapsedTime();
            dbContext.Update(currentExam);
            await dbContext.SaveChangesAsync();

            try
            {
                var putAttemptDtoRequest = new PutObjectRequest
                {
                    BucketName = bucketName,
                    Key = $"attemptDto_{attemptDto.AttemptId}.json",
                    ContentBody = attemptDtoJson,
                    ContentType = "application/json"
                };

                await amazonS3.PutObjectAsync(putAttemptDtoRequest);

                var putAttemptDataDtoRequest = new PutObjectRequest
                {
                    BucketName = bucketName,
                    Key = $"attemptDataDto_{attemptDto.AttemptId}.json",
                    ContentBody = attemptDataDtoJson,
                    ContentType = "application/json"
                };

                await amazonS3.PutObjectAsync(putAttemptDataDtoRequest);

                await amazonS3.GetBucketLocationAsync(bucketName);

                attemptRequest.Id = attemptDto.AttemptId;

                // The progress flag and the beforeunload hook are cleared only after both uploads
                // succeed; a suspended attempt skips the report.
                isExamInProgress = false;
                await window.RemoveBeforeUnload();

                if (!suspendExam)
                {
                    attemptRequest.ETheoryExamStatus = (int)attemptDto.ExamAttemptStatus;
                    await ShowReport();
                }

            }
            catch (AmazonS3Exception)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // exam-id-submit is removed whether or not the uploads succeeded.
                await StorageService.RemoveItem("exam-id-submit");
            }
        }
        finally
        {
            if (dbContext != null)
            {
                await dbContext.DisposeAsync();
            }
        }
    }

    // Function to handle when the user tries to navigate away
    private async ValueTask OnLocationChangingHandler(LocationChangingContext context)
    {
        // No prompt while no exam is running or when the user is anonymous.
        if (!isExamInProgress)
        {
            return;
        }

        if (userId == 0)
        {
            return;
        }

        var navigate = true;

        // While DualScreen is the blocking dialog, navigation goes ahead without confirmation, so
        // HandleBlockDlgAction's move to /my-courses is not held up.
        if (blockDlg?.Id != "DualScreen")
        {
            navigate = await _confirmMessageBox.Show(Localizer[AppStrings.LeavingExamMessage], Localizer[AppStrings.LeavingExamTitle]);
        }

        // Accepting removes the beforeunload hook; declining cancels this navigation.
        if (navigate)
        {
            await window.RemoveBeforeUnload();
        }
        else
        {
            context.PreventNavigation();
        }
    }

    protected override async ValueTask DisposeAsync(bool disposing)
    {
        // Cleanup runs once and only for disposing calls; it releases the keyboard shortcuts, the
        // beforeunload hook and the navigation handler registration.
        if (disposed || !disposing) return;

        keyboard?.DisposeAsync();
        window.RemoveBeforeUnload();

        _locationChangingRegistration?.Dispose();
        disposed = true;
        await base.DisposeAsync(disposing);
    }

    #endregion

    /// <summary>
    /// Opens the StartTimers dialog when the row on screen belongs to a different section than
    /// currentSection and that section's first row is still Unattempted, that is, the section has
    /// not been entered. Both timers stay stopped until HandleBlockDlgAction calls
    /// StartSectionTimer, and coming back to an entered section does not reopen the dialog.
    /// </summary>
    protected async Task ShowSectionInstructions()
    {
        if (hasSections)
        {
            // Track section changes and pause timers until instructions are displayed
            if (currentExamSetDto?.ExamSectionId != currentSection &&
                currentQuestionSet.First(s => s.ExamSectionId == currentExamSetDto?.ExamSectionId)?.AttemptedStatus
                == QuestionAttemptStatus.Unattempted)
            {
                currentSection = currentExamSetDto?.ExamSectionId;

                examHeaderRef?.GetTimer?.Stop();
                sectionRef?.GetSectionTimer?.Stop();

                BlockingDlgId = "StartTimers";
                BlockingDlgTitle = "Section Instructions";
                SuccessMessage = currentQuestionSet.First(s => s.ExamSectionId == currentExamSetDto?.ExamSectionId)?.ExamSection?.Instructions;
                IsOpenDlg = true;
            }
        }
    }

    /// <summary>
    /// Runs the action of the confirmed blocking dialog, chosen by blockDlg's Id: "Internet" and
    /// "ShowReport" open the report, "StartTimers" resumes the timers, and "DualScreen" leaves the
    /// exam and publishes CLOSE_WINDOW.
    /// </summary>
    protected async Task HandleBlockDlgAction()
    {
        switch (blockDlg?.Id)
        {
            case "Internet":
            case "ShowReport":
                await ShowReport();
                break;

            case "StartTimers":
                await StartSectionTimer();
                break;

            case "DualScreen":
                NavigationManager.NavigateTo("/my-courses");
                PubSubService.Publish("CLOSE_WINDOW");
                break;
        }
    }

    /// <summary>
    /// The exam timer always restarts; the section timer restarts only when the section component's
    /// current section equals currentSection, the section whose instructions were just shown.
    /// </summary>
    private async Task StartSectionTimer()
    {
        examHeaderRef?.GetTimer?.Start();
        if (sectionRef?.GetCurrentSection() == currentSection)
        {
            sectionRef?.GetSectionTimer?.Start();
        }
    }

    /// <summary>
    /// An exam whose results show immediately after each question stays here; any other goes to the
    /// result page for the attempt id.
    /// </summary>
    private async Task ShowReport()
    {
        if (currentExam?.ResultType is not ExamResultTypes.ImmediatelyAfterEachQuestion)
        {
            NavigationManager.NavigateTo($"/exam-result/{attemptDto?.AttemptId}");
        }
    }


    #region "Option Selection"
    /// <summary>
    /// Option ids are kept as strings, matching AttemptData.SelectedOptions and the correct ids in
    /// FillQuestionData; Remove drops one occurrence.
    /// </summary>
    protected async Task CheckboxValueChanged(int id, bool value)
    {
        if (value)
        {
            SelectedOptions.Add(id.ToString());
        }
        else
        {
            SelectedOptions.Remove(id.ToString());
        }
    }

    // Function to update timer(exam-header)
    public void UpdateExamTime(int time)
    {
        // The body runs through InvokeAsync on the renderer's context and is not awaited, so the
        // caller returns at once. Every call saves time as the exam's ExamDuration, which
        // LoadExamAsync reads back as the time left.
        InvokeAsync(async () =>
        {
            await using var dbContext = await dbContextFactory.CreateDbContextAsync();

            currentExam.ExamDuration = time;
            dbContext.Update(currentExam);
            await dbContext.SaveChangesAsync();

            // For a signed-in user, values that are multiples of 30 (600, 570, ... and 0) query
            // the screen count, but only when the activation forbids a second screen; more than
            // one screen opens the DualScreen dialog.
            if (userId != 0 && time % 30 == 0) // Check every 30 seconds
            {
                var screenCount = 0;
                if (activation?.AllowedSecondScreen == false)
                {
                    screenCount = await deviceCoordinator.GetScreenCountAsync();
                }
                if (screenCount > 1)
                {
                    BlockingDlgId = "DualScreen";
                    BlockingDlgTitle = "Dual Screen";
                    SuccessMessage = "Dual Screen detected!";
                    IsOpenDlg = true;
                }
            }

            // At 0 the exam is submitted with the auto-submit flags raised, after the screen check
            // above.
            if (time == 0)
            {
                isDialog = true;
                isAutoSubmit = true;
                await SubmitExamAsync_v2();
            }

            StateHasChanged();
        });

    }

    /// <summary>
    /// Minutes are not wrapped at the hour: 125 gives "2m : 05s" and 3725 gives "62m : 05s".
    /// </summary>
    protected string FormatTimeLeft(int seconds)
    {
        var time = TimeSpan.FromSeconds(seconds);
        return $"{(int)time.TotalMinutes}m : {time.Seconds:D2}s";
    }

    /// <summary>
    /// value only decides whether to act, since SaveCurrentQuestionState reads the field
    /// singleOptionSelected. After the save and a 300 ms pause the next question loads unless this
    /// is the last one.
    /// </summary>
    protected async Task HandleRadioButtonChange(int value)
    {
        if (value != 0)
        {
            await SaveCurrentQuestionState();
            await Task.Delay(300);
            if (currentQuestionIndex < totalQuestions - 1)
            {
                await HandleNextButtonClick();
            }
        }
    }
    #endregion "Option Selection"
}
