/*
 * Loads and shows how many attempts the user has for one exam. Initialization calls
 * LoadAttemptDetails. That method sends the user home when no exam id is routed, takes the
 * allowance from the query string or else from the exam's default, and then asks the attempt
 * controller how many attempts were used. RemainingAttempts is derived from those two values.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Bit.BlazorUI;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;

namespace Welsatro.Client.Core.Components.Pages.Exams
{
    [Route("/exam-attempt-limit")]
    [Route("{culture?}/exam-attempt-limit")]
    [Route("/exam-attempt-limit/{ExamId:guid}")]
    [Route("{culture?}/exam-attempt-limit/{ExamId:guid}")]
    public partial class ExamAttemptLimitedPage : AppPageBase
    {
        [AutoInject] private IExamService examService = default!;
        [AutoInject] private IUserExamAttemptController userExamAttemptController = default!;

        protected override string Title => Localizer[nameof(AppStrings.ExamAttemptLimit)];
        protected override string Subtitle => string.Empty;

        [Parameter]
        public Guid? ExamId { get; set; }
        /// <summary>The allowance the exam's start computed (the course's count and the activation's add-ons).</summary>
        [SupplyParameterFromQuery(Name = "allowed")]
        public int? AllowedAttempts { get; set; }
        /// <summary>
        /// Starts true so the first render shows the loading state before the fetch finishes.
        /// </summary>
        private bool isLoading = true;
        private int TotalAllowedAttempts { get; set; }
        private int AttemptedCount { get; set; }
        /// <summary>
        /// Not clamped: with 3 allowed and 1 attempted it gives 2, but if no allowance was found
        /// the total stays 0 and any attempt makes it negative.
        /// </summary>
        private int RemainingAttempts => TotalAllowedAttempts - AttemptedCount;
        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();
            await LoadAttemptDetails();
        }

        private async Task LoadAttemptDetails()
        {
            try
            {
                isLoading = true;
                StateHasChanged();

                if (!ExamId.HasValue)
                {
                    // The finally block still runs on this early return, so isLoading is cleared
                    // and the page re-renders.
                    NavigationManager.NavigateTo("/");
                    return;
                }

                // Load exam details
                var exam = await examService.GetExamAsync(ExamId);
                // The query value wins over the exam's default; if neither is set,
                // TotalAllowedAttempts stays 0 on first load.
                if (AllowedAttempts.HasValue)
                {
                    TotalAllowedAttempts = AllowedAttempts.Value;
                }
                else if (exam?.DefaultExamAttempt.HasValue == true)
                {
                    TotalAllowedAttempts = exam.DefaultExamAttempt.Value;
                }

                // Get attempt count
                userExamAttemptController
                    .WithQuery($"examId={ExamId}");
                // This call is scoped to the exam only by the examId query set on the controller
                // just before it.
                var response = await userExamAttemptController.UserExamAttemptCount(CurrentCancellationToken);
                AttemptedCount = response.UserExamAttemptCount;
            }
            catch (Exception exp)
            {
                // After a failure, AttemptedCount keeps its earlier value, so the page renders
                // with whatever loaded so far.
                ExceptionHandler.Handle(exp);
            }
            finally
            {
                isLoading = false;
                StateHasChanged();
            }
        }
    }
}
