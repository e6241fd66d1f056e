/*
 * Event payload reporting exam loading progress as a message and a percentage, which start empty
 * and at 0.0.
 */
using System;

namespace Welsatro.Shared.Dtos.Exams
{
    public class ExamLoadingEventArgs : EventArgs
    {
        public string LoadingMessage { get; set; }
        public double LoadingPercentage { get; set; }

        public ExamLoadingEventArgs()
        {
            LoadingMessage = string.Empty;
            LoadingPercentage = 0.0;
        }
    }
}
