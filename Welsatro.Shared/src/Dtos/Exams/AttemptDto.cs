/*
 * Describes one whole exam attempt: its id and version, start and end time, status, score summary,
 * and the AttemptDataDto list holding each question's answer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Exams
{
    public class AttemptDto
    {
        public Guid AttemptId { get; set; }
        public int AttemptVersion { get; set; }
        public Guid ExamId { get; set; }
        public DateTimeOffset AttemptStartDate { get; set; }
        public DateTimeOffset? AttemptEndDate { get; set; }
        public string? AccessToken { get; set; }
        public string? IdToken { get; set; }
        public ExamAttemptStatus ExamAttemptStatus { get; set; }
        public float? MarksObtained { get; set; }
        /// <summary>
        /// Starts at 0 rather than null, so an unscored attempt reads as 0 percent.
        /// </summary>
        public float? Percentage { get; set; } = 0;
        public int? TotalQuestion { get; set; }
        public int? MaxMarks { get; set; }
        public int? UserId { get; set; }
        [NotMapped]
        public int? TimeTaken { get; set; }
        public List<AttemptDataDto> AttemptData { get; set; }
    }
}
