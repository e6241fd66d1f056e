/*
 * Exam footer that turns its button clicks into the parent's callbacks and exposes its previous
 * and next buttons. Each private handler forwards to one EventCallback parameter, so the parent
 * decides what previous, next, deselect and submit do.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Welsatro.Client.Core.Services.Contracts;
using System;
using System.Threading.Tasks;

namespace Welsatro.Client.Core.Components.Pages.Exams
{
    public partial class ExamFooter : AppComponentBase
    {
        private bool ShowInstructions;
        BitButton? _prevButton;
        BitButton? _nextButton;

        [Parameter] public string? Instructions { get; set; }

        [Parameter]
        public EventCallback<int> OnPreviousButtonClick { get; set; }

        [Parameter]
        public EventCallback<int> OnNextButtonClick { get; set; }

        [Parameter]
        public EventCallback<int> OnDeselectButtonClick { get; set; }

        [Parameter]
        public EventCallback<int> OnReviewButtonClick { get; set; }

        [Parameter]
        public EventCallback<int> OnSubmitButtonClick { get; set; }

        /// <summary>
        /// The previous, next and deselect handlers all pass a fixed 0 rather than any question
        /// position.
        /// </summary>
        private async Task PreviousButtonClick()
        {
            await OnPreviousButtonClick.InvokeAsync(0);
        }
        private async Task NextButtonClick()
        {
            await OnNextButtonClick.InvokeAsync(0);
        }

        private async Task DeselectButtonClick()
        {
            await OnDeselectButtonClick.InvokeAsync(0);
        }

        /// <summary>
        /// Invoked with no argument, so the callback receives default(int), which is 0.
        /// </summary>
        private async Task SubmitButtonClick()
        {
            await OnSubmitButtonClick.InvokeAsync();
        }
        /// <summary>
        /// Returns null until the button reference has been assigned, so callers should check
        /// before use.
        /// </summary>
        public BitButton? GetPrevButton()
        {
            return _prevButton;
        }
        public BitButton? GetNextButton()
        {
            return _nextButton;
        }
    }
}
