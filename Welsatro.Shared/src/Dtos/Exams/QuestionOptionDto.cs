/*
 * One answer option of a question, with its text, sort order, weightage and correctness, plus
 * NotMapped display state.
 */
using Welsatro.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Exams;

public class QuestionOptionDto
{
    public int Id { get; set; }
    public int QuestionId { get; set; }
    public long ExamQuestionId { get; set; }
    public string? QuestionOptionText { get; set; }
    public float SortOrder { get; set; }
    public float? Weightage { get; set; }
    public string? Notes { get; set; }
    public bool? IsCorrect { get; set; }
    [NotMapped]
    public int Index { get; set; }
    public Guid ExamId { get; set; }
    [NotMapped]
    public string Color
    {
        get
        {
            // Convert.ToBoolean turns a null IsCorrect into false, so null and false both give
            // "transparent" and only true gives "green".
            if (Convert.ToBoolean(IsCorrect))
            {
                return "green";
            }
            else
            {
                return "transparent";
            }
        }
    }
    [NotMapped]
    public bool IsChecked { get; set; }
    [NotMapped]
    public string BorderColor;

    public bool? IsTemplateExam { get; set; }
}
