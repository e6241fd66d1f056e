/*
 * Carries one question's answer within an exam attempt: which attempt, exam, section, group and
 * question it belongs to, the options chosen, section and question timings, marks and the right
 * answer. Several properties get different JSON names through JsonPropertyName, so the wire uses
 * keys such as examQuestionID and optionSelected while C# code uses QuestionId and
 * SelectedOptions. Index is left out of JSON entirely. The report region holds display names and
 * indexes used for reporting.
 */
using Welsatro.Shared.Dtos.Exams;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Exams
{
    public class AttemptDataDto
    {
        public int AttemptDataId { get; set; }
        /// <summary>
        /// The JSON key is "examAttemptId"; renaming the C# property leaves the wire name
        /// unchanged, but editing the attribute breaks the JSON contract.
        /// </summary>
        [JsonPropertyName("examAttemptId")]
        public Guid AttemptId { get; set; }
        public Guid? ExamId { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string TeacherNote { get; set; } = "";
        [JsonPropertyName("sectionID")]
        public int? ExamSectionId { get; set; }
        [JsonPropertyName("examQuestionID")]        
        public Int32 QuestionId { get; set; }
        [JsonPropertyName("groupId")]
        public int? GroupQuestionId { get; set; }
        [JsonPropertyName("optionSelected")]
        public string[]? SelectedOptions { get; set; }
        [JsonPropertyName("questionAttemptStatus")]
        public int? AttemptedStatus { get; set; }
        public string? AttemptNotes { get; set; }
        public DateTimeOffset? SectionAttemptedStart { get; set; }
        public DateTimeOffset? SectionAttemptedEnd { get; set; }
        public long? SectionAttemptedDurationInSeconds { get; set; }
        public DateTimeOffset? QuestionAttemptedStart { get; set; }
        public DateTimeOffset? QuestionAttemptedEnd { get; set; }
        public long? QuestionAttemptedDurationInSeconds { get; set; }
        public float? MarksObtained { get; set; }
        public int? UserId { get; set; }
        public string[]? RightAnswer { get; set; }
        #region For Report
        public string? GroupName { get; set; }
        public string? ExamName { get; set; }
        public string? SectionName { get; set; }
        public string? UserName { get; set; }
        public string UserDisplayName { get; set; }
        public string? QuestionIndex { get; set; }
        public string[]? SelectedOptionIndex {get;set;}
        /// <summary>
        /// this refers to the answers maintained by our system.
        /// </summary>
        public string? Data { get; set; }
        #endregion
        /// <summary>
        /// this refers to the answers maintained by olevel online system.
        /// </summary>
        [JsonIgnore]
        public string? Index { get; set; }
        public int TotalMarks { get; set; }
        public string? DifficultyLevel { get; set; }
        public string? BloomIndex { get; set; }
        public int? ContentCategoryId {get;set;}
        /// <summary>
        /// Defaults to true, and NotMapped keeps it out of the entity mapping.
        /// </summary>
        [NotMapped]
        public bool IsEnabled { get; set; } = true;
    }

}
