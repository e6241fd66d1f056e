/*
 * Builds the single runtime model for OfflineDbContext, which the DbContext attribute ties to that
 * context type. The static constructor creates the model, runs Initialize, finalizes it and stores
 * the result, so the model is assembled once, the first time the class is touched, and afterwards
 * only read through Instance. Initialize calls the per-entity helper classes in three passes:
 * every entity type's Create, then the foreign keys between them, then each type's annotations,
 * ending with a version annotation on the model. The order matters because a relationship can only
 * be added once both entity types it joins exist.
 */
#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// This attribute is how EF Core associates this compiled model with OfflineDbContext.
    /// </summary>
    [global::Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(global::Welsatro.Client.Core.Data.OfflineDbContext))]
    public class OfflineDbContextModel : global::Microsoft.EntityFrameworkCore.Metadata.RuntimeModel
    {
        /// <summary>
        /// Read once at type load. It is true only when the AppContext switch exists and is set to
        /// true, and it selects whether Initialize runs on the calling thread.
        /// </summary>
        private static readonly bool _useOldBehavior31751 =
            global::System.AppContext.TryGetSwitch("Microsoft.EntityFrameworkCore.Issue31751", out var enabled31751) && enabled31751;

        /// <summary>
        /// Runs once, before Instance is first read. An exception thrown directly here leaves the
        /// type unusable for the rest of the process.
        /// </summary>
        static OfflineDbContextModel()
        {
            var model = new OfflineDbContextModel();

            // With the switch on, initialization runs on the current thread with that thread's
            // existing stack.
            if (_useOldBehavior31751)
            {
                model.Initialize();
            }
            else
            {
                // Otherwise Initialize runs on a new thread whose maximum stack is 10 * 1024 *
                // 1024 bytes (10 MiB), giving the long chain of nested Create calls more stack
                // room than a default thread may have.
                var thread = new global::System.Threading.Thread(RunInitialization, 10 * 1024 * 1024);
                thread.Start();
                // Join blocks the static constructor until Initialize finishes, so _instance is
                // never assigned from a half-built model.
                thread.Join();
            
                // The local function captures model, so the new thread initializes the very
                // instance that is finalized below.
                void RunInitialization()
                {
                    model.Initialize();
                }
            }

            // FinalizeModel returns the model to use from now on; it is cast back to this type and
            // becomes the shared instance.
            _instance = (OfflineDbContextModel)model.FinalizeModel();
        }

        private static OfflineDbContextModel _instance;
        /// <summary>
        /// Instance has no setter, so it always returns the model built in the static constructor.
        /// </summary>
        public static global::Microsoft.EntityFrameworkCore.Metadata.IModel Instance => _instance;

        /// <summary>
        /// Private so that only the static constructor creates a model. entityTypeCount 30 matches
        /// the thirty Create calls in Initialize and must change with them. skipDetectChanges false
        /// keeps change detection on for contexts that use this model, and modelId is a fixed
        /// identifier for this model.
        /// </summary>
        private OfflineDbContextModel()
            : base(skipDetectChanges: false, modelId: new global::System.Guid("89aeb78a-1b4c-4074-911c-bc52975c0ea8"), entityTypeCount: 30, typeConfigurationCount: 0)
        {
        }

        /// <summary>
        /// Must run once, on a fresh model, before FinalizeModel.
        /// </summary>
        private void Initialize()
        {
            // First pass: each Create adds one entity type to this model and returns it. The
            // locals are kept so that the later passes link and annotate exactly these objects.
            var offlineExamPerformance = global::Welsatro.Client.Core.Data.CompiledModel.OfflineExamPerformanceEntityType.Create(this);
            var offlineLiveSessionAttendance = global::Welsatro.Client.Core.Data.CompiledModel.OfflineLiveSessionAttendanceEntityType.Create(this);
            var analytics = global::Welsatro.Client.Core.Data.CompiledModel.AnalyticsEntityType.Create(this);
            var analyticsLog = global::Welsatro.Client.Core.Data.CompiledModel.AnalyticsLogEntityType.Create(this);
            var activationAddonDto = global::Welsatro.Client.Core.Data.CompiledModel.ActivationAddonDtoEntityType.Create(this);
            var playlistDto = global::Welsatro.Client.Core.Data.CompiledModel.PlaylistDtoEntityType.Create(this);
            var userWiseDailyPlaylistUsage = global::Welsatro.Client.Core.Data.CompiledModel.UserWiseDailyPlaylistUsageDtoEntityType.Create(this);
            var dailyUsage = global::Welsatro.Client.Core.Data.CompiledModel.DailyUsageEntityType.Create(this);
            var theoryExamAttemptDto = global::Welsatro.Client.Core.Data.CompiledModel.TheoryExamAttemptDtoEntityType.Create(this);
            var userExamAttemptDto = global::Welsatro.Client.Core.Data.CompiledModel.UserExamAttemptDtoEntityType.Create(this);
            var attemptDataDto = global::Welsatro.Client.Core.Data.CompiledModel.AttemptDataDtoEntityType.Create(this);
            var attemptDto = global::Welsatro.Client.Core.Data.CompiledModel.AttemptDtoEntityType.Create(this);
            var examDto = global::Welsatro.Client.Core.Data.CompiledModel.ExamDtoEntityType.Create(this);
            var examSectionDto = global::Welsatro.Client.Core.Data.CompiledModel.ExamSectionDtoEntityType.Create(this);
            var examSetDto = global::Welsatro.Client.Core.Data.CompiledModel.ExamSetDtoEntityType.Create(this);
            var publisherWiseExamAttempt = global::Welsatro.Client.Core.Data.CompiledModel.PublisherWiseExamAttemptEntityType.Create(this);
            var questionCommonDataDto = global::Welsatro.Client.Core.Data.CompiledModel.QuestionCommonDataDtoEntityType.Create(this);
            var questionDto = global::Welsatro.Client.Core.Data.CompiledModel.QuestionDtoEntityType.Create(this);
            var questionOptionDto = global::Welsatro.Client.Core.Data.CompiledModel.QuestionOptionDtoEntityType.Create(this);
            var theoryExam = global::Welsatro.Client.Core.Data.CompiledModel.TheoryExamEntityType.Create(this);
            var userDto = global::Welsatro.Client.Core.Data.CompiledModel.UserDtoEntityType.Create(this);
            // LiveSessionInfo is created here and afterwards only annotated; no foreign key call
            // involves it.
            var liveSessionInfo = global::Welsatro.Client.Core.Data.CompiledModel.LiveSessionInfoEntityType.Create(this);
            var playCollectionDto = global::Welsatro.Client.Core.Data.CompiledModel.PlayCollectionDtoEntityType.Create(this);
            var playContentDto = global::Welsatro.Client.Core.Data.CompiledModel.PlayContentDtoEntityType.Create(this);
            var playExamDto = global::Welsatro.Client.Core.Data.CompiledModel.PlayExamDtoEntityType.Create(this);
            var playLiveSessionDto = global::Welsatro.Client.Core.Data.CompiledModel.PlayLiveSessionDtoEntityType.Create(this);
            var activation = global::Welsatro.Client.Core.Data.CompiledModel.ActivationEntityType.Create(this);
            var activationDetail = global::Welsatro.Client.Core.Data.CompiledModel.ActivationDetailEntityType.Create(this);
            var serialkeyMedium = global::Welsatro.Client.Core.Data.CompiledModel.SerialkeyMediumEntityType.Create(this);
            var serialkeyPlaylist = global::Welsatro.Client.Core.Data.CompiledModel.SerialkeyPlaylistEntityType.Create(this);

            // Second pass: each call links the first entity type to the second, which is why it
            // runs only after every Create. AttemptDataDto is linked to both AttemptDto and
            // UserExamAttemptDto, ExamSectionDto to ExamDto, and ExamSetDto and QuestionDto each
            // to ExamDto and ExamSectionDto.
            global::Welsatro.Client.Core.Data.CompiledModel.AttemptDataDtoEntityType.CreateForeignKey1(attemptDataDto, attemptDto);
            global::Welsatro.Client.Core.Data.CompiledModel.AttemptDataDtoEntityType.CreateForeignKey2(attemptDataDto, userExamAttemptDto);
            global::Welsatro.Client.Core.Data.CompiledModel.ExamSectionDtoEntityType.CreateForeignKey1(examSectionDto, examDto);
            global::Welsatro.Client.Core.Data.CompiledModel.ExamSetDtoEntityType.CreateForeignKey1(examSetDto, examDto);
            global::Welsatro.Client.Core.Data.CompiledModel.ExamSetDtoEntityType.CreateForeignKey2(examSetDto, examSectionDto);
            global::Welsatro.Client.Core.Data.CompiledModel.QuestionDtoEntityType.CreateForeignKey1(questionDto, examDto);
            global::Welsatro.Client.Core.Data.CompiledModel.QuestionDtoEntityType.CreateForeignKey2(questionDto, examSectionDto);
            // Activation, SerialkeyMedium and SerialkeyPlaylist are each linked to
            // ActivationDetail. Entity types that appear in none of these ten calls get no
            // relationships in this model.
            global::Welsatro.Client.Core.Data.CompiledModel.ActivationEntityType.CreateForeignKey1(activation, activationDetail);
            global::Welsatro.Client.Core.Data.CompiledModel.SerialkeyMediumEntityType.CreateForeignKey1(serialkeyMedium, activationDetail);
            global::Welsatro.Client.Core.Data.CompiledModel.SerialkeyPlaylistEntityType.CreateForeignKey1(serialkeyPlaylist, activationDetail);

            // Third pass: each entity type gets its relational mapping annotations, with one call
            // per type in the same order as creation.
            global::Welsatro.Client.Core.Data.CompiledModel.OfflineExamPerformanceEntityType.CreateAnnotations(offlineExamPerformance);
            global::Welsatro.Client.Core.Data.CompiledModel.OfflineLiveSessionAttendanceEntityType.CreateAnnotations(offlineLiveSessionAttendance);
            global::Welsatro.Client.Core.Data.CompiledModel.AnalyticsEntityType.CreateAnnotations(analytics);
            global::Welsatro.Client.Core.Data.CompiledModel.AnalyticsLogEntityType.CreateAnnotations(analyticsLog);
            global::Welsatro.Client.Core.Data.CompiledModel.ActivationAddonDtoEntityType.CreateAnnotations(activationAddonDto);
            global::Welsatro.Client.Core.Data.CompiledModel.PlaylistDtoEntityType.CreateAnnotations(playlistDto);
            global::Welsatro.Client.Core.Data.CompiledModel.UserWiseDailyPlaylistUsageDtoEntityType.CreateAnnotations(userWiseDailyPlaylistUsage);
            global::Welsatro.Client.Core.Data.CompiledModel.DailyUsageEntityType.CreateAnnotations(dailyUsage);
            global::Welsatro.Client.Core.Data.CompiledModel.TheoryExamAttemptDtoEntityType.CreateAnnotations(theoryExamAttemptDto);
            global::Welsatro.Client.Core.Data.CompiledModel.UserExamAttemptDtoEntityType.CreateAnnotations(userExamAttemptDto);
            global::Welsatro.Client.Core.Data.CompiledModel.AttemptDataDtoEntityType.CreateAnnotations(attemptDataDto);
            global::Welsatro.Client.Core.Data.CompiledModel.AttemptDtoEntityType.CreateAnnotations(attemptDto);
            global::Welsatro.Client.Core.Data.CompiledModel.ExamDtoEntityType.CreateAnnotations(examDto);
            global::Welsatro.Client.Core.Data.CompiledModel.ExamSectionDtoEntityType.CreateAnnotations(examSectionDto);
            global::Welsatro.Client.Core.Data.CompiledModel.ExamSetDtoEntityType.CreateAnnotations(examSetDto);
            global::Welsatro.Client.Core.Data.CompiledModel.PublisherWiseExamAttemptEntityType.CreateAnnotations(publisherWiseExamAttempt);
            global::Welsatro.Client.Core.Data.CompiledModel.QuestionCommonDataDtoEntityType.CreateAnnotations(questionCommonDataDto);
            global::Welsatro.Client.Core.Data.CompiledModel.QuestionDtoEntityType.CreateAnnotations(questionDto);
            global::Welsatro.Client.Core.Data.CompiledModel.QuestionOptionDtoEntityType.CreateAnnotations(questionOptionDto);
            global::Welsatro.Client.Core.Data.CompiledModel.TheoryExamEntityType.CreateAnnotations(theoryExam);
            global::Welsatro.Client.Core.Data.CompiledModel.UserDtoEntityType.CreateAnnotations(userDto);
            global::Welsatro.Client.Core.Data.CompiledModel.LiveSessionInfoEntityType.CreateAnnotations(liveSessionInfo);
            global::Welsatro.Client.Core.Data.CompiledModel.PlayCollectionDtoEntityType.CreateAnnotations(playCollectionDto);
            global::Welsatro.Client.Core.Data.CompiledModel.PlayContentDtoEntityType.CreateAnnotations(playContentDto);
            global::Welsatro.Client.Core.Data.CompiledModel.PlayExamDtoEntityType.CreateAnnotations(playExamDto);
            global::Welsatro.Client.Core.Data.CompiledModel.PlayLiveSessionDtoEntityType.CreateAnnotations(playLiveSessionDto);
            global::Welsatro.Client.Core.Data.CompiledModel.ActivationEntityType.CreateAnnotations(activation);
            global::Welsatro.Client.Core.Data.CompiledModel.ActivationDetailEntityType.CreateAnnotations(activationDetail);
            global::Welsatro.Client.Core.Data.CompiledModel.SerialkeyMediumEntityType.CreateAnnotations(serialkeyMedium);
            global::Welsatro.Client.Core.Data.CompiledModel.SerialkeyPlaylistEntityType.CreateAnnotations(serialkeyPlaylist);

            // Records the EF Core product version string on the model itself, after every entity
            // type has been annotated.
            AddAnnotation("ProductVersion", "9.0.2");
        }
    }
}
