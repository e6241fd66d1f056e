/*
 * One question inside an exam and an optional section, with text, type, marks, difficulty,
 * explanation, correct options and category, tag and Bloom fields. ExamId and ExamSectionId back
 * ForeignKey navigation properties. QuestionCommonDataId points at shared data, while the
 * QuestionCommonData object and the Index and CommonData strings are NotMapped.
 */
using Welsatro.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Exams;

public class QuestionDto
{
    public int Id { get; set; }


    /// <summary>
    /// Kept separate from Id, so the two values need not match.
    /// </summary>
    public int QuestionId { get; set; }
    public Guid ExamId { get; set; }
    [ForeignKey(nameof(ExamId))]
    public ExamDto? Exam { get; set; }
    public int? ExamSectionId { get; set; }
    [ForeignKey(nameof(ExamSectionId))]
    public ExamSectionDto? ExamSection { get; set; }
    public int? QuestionCommonDataId { get; set; }
    [NotMapped]
    public QuestionCommonDataDto? QuestionCommonData { get; set; }
    public int? GroupQuestionId { get; set; }
    public float? SortOrder { get; set; }
    public float? Marks { get; set; }
    /// <summary>
    /// Fixes the JSON key's casing whatever naming policy the serializer uses.
    /// </summary>
    [JsonPropertyName("hasNegativeMarking")]
    public bool? HasNegativeMarking { get; set; }
    public Guid? TenantId { get; set; }
    public string? QuestionText { get; set; }
    public QuestionTypes? QuestionType { get; set; }
    public string? DifficultyLevel { get; set; }
    public string? Explaination { get; set; }
    public string[]? CorrectOptions { get; set; }
    public int? ContentCategoryId {get;set;}
    public int? ContentTagId {get;set;}
    public string? BloomIndex {get;set;}
    [NotMapped]
    public string Index { get; set; }
    [NotMapped]
    public string CommonData { get; set; }

    public bool? IsTemplateExam { get; set; }
    public string? QuestionNumber { get; set; }
}
