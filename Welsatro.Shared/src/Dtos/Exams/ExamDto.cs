using Welsatro.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Exams;

public class ExamDto
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string DisplayName { get; set; }
    public ExamTypes? ExamType { get; set; }

    public ExamStates? ExamState { get; set; }

    [JsonPropertyName("hasNegativeMarks")]
    public bool? HasNegativeMarking { get; set; }

    public float? NegativeMarks { get; set; }
    public float? MaxMarks { get; set; }
    public Visibility? Visibility { get; set; }
    public ExamNavigationStyles? ExamNavigation { get; set; }
    public SectionNavigationStyles? SectionNavigation { get; set; }
    public QuestionNavigationStyles? QuestionNavigation { get; set; }
    public OptionDisplayTypes? OptionDisplayType { get; set; }
    public ExamResultTypes? ResultType { get; set; }
    public int? ExamDurationInSeconds { get; set; }

    public int? ExamDuration { get; set; }


    public bool? Timed { get; set; }
    public bool? Locked { get; set; }
    public bool? ShuffleQuestions { get; set; }
    public bool? ShuffleOptions { get; set; }

    public string? Instructions { get; set; }
    public string? Tags { get; set; }
    public int? JsonVersion { get; set; }
    public Guid TenantId { get; set; }
    public int? DefaultExamAttempt { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
    public bool ResetSectionsQuestionIndex { get; set; } = false;
    public string? ExamQuestionPaperPath { get; set; }
    public string? ModelAnswerPaperPath { get; set; }
    public int? ExamTheme { get; set; }

    public bool? IsTemplateExam { get; set; }
}

public class TheoryExam
{
    public Guid? StudentId { get; set; } = Guid.NewGuid();
    public bool UploadButtonVisibility { get; set; } = true;
    public string FileIcon { get; set; } = "CloudUpload";
    public string ButtonName { get; set; } = "Upload";
    public bool QPButtonVisibility { get; set; } = true;
    public bool MAPButtonVisibility { get; set; } = true;
    public Guid Id { get; set; }
    /// <summary>
    /// Gets and sets the ActivationId.
    /// </summary>
    public int? ActivationId { get; set; }

    /// <summary>
    /// Gets and sets the ContentId.
    /// </summary>
    public Guid? ContentId { get; set; }

    /// <summary>
    /// Gets and sets the TenantId.
    /// </summary>
    public Guid TenantId { get; set; }

    /// <summary>
    /// Gets and sets the PlaylistId.
    /// </summary>
    public Guid? PlaylistId { get; set; }

    /// <summary>
    /// Gets and sets the UserId.
    /// </summary>
    public int UserId { get; set; }

    /// <summary>
    /// Gets and sets the Name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets and sets the Code.
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// Gets and sets the ExamS3FilePath.
    /// </summary>
    public string ExamS3FilePath { get; set; }

    /// <summary>
    /// Gets and sets the TotalMarks.
    /// </summary>
    public float? TotalMarks { get; set; }

    /// <summary>
    /// Gets and sets the Duration.
    /// </summary>
    public int? Duration { get; set; }

    /// <summary>
    /// Gets and sets the Description.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets and sets the LocalId.
    /// </summary>
    public int? LocalId { get; set; }

    /// <summary>
    /// Gets and sets the EndDate.
    /// </summary>
    public DateTimeOffset EndDate { get; set; }

    /// <summary>
    /// Gets and sets the StartDate.
    /// </summary>
    public DateTimeOffset? StartDate { get; set; }


    [NotMapped]
    public string EndDateStr
    {
        get
        {
            if (EndDate != DateTimeOffset.MinValue)
            {
                if (EndDate.Year > 1)
                {
                    return EndDate.ToString("d MMM yyyy h:mm tt", CultureInfo.InvariantCulture);
                }
            }
            return "-";
        }
    }

    /// <summary>
    /// Gets and sets the Status.
    /// </summary>
    public string Status { get; set; }

    /// <summary>
    /// Gets and sets the RejectionReason.
    /// </summary>
    public string RejectionReason { get; set; }

    /// <summary>
    /// Gets and sets the ViewButtonVisibility.
    /// </summary>
    public bool ViewButtonVisibility { get; set; }

    /// <summary>
    /// Gets and sets the DeleteButtonVisibility.
    /// </summary>
    public bool DeleteButtonVisibility { get; set; }

    /// <summary>
    /// Gets and sets the FilePath.
    /// </summary>
    public string FilePath { get; set; }

    /// <summary>
    /// Gets and sets the QuestionPaper.
    /// </summary>
    public string QuestionPaper { get; set; }

    /// <summary>
    /// Gets and sets the ModelAnswerPaper.
    /// </summary>
    public string ModelAnswerPaper { get; set; }

    /// <summary>
    /// Gets and sets the CheckedAnswerPaper.
    /// </summary>
    public string CheckedAnswerPaper { get; set; }

    /// <summary>
    /// Gets and sets the ReortButtonVisibility.
    /// </summary>
    public bool ReortButtonVisibility { get; set; }

    /// <summary>
    /// Gets and sets the ExamAttemptCount.
    /// </summary>
    public int? ExamAttemptCount { get; set; }

    /// <summary>
    /// Gets and sets the SerialKey.
    /// </summary>
    public int? SerialKey { get; set; }

    public bool? IsTemplateExam { get; set; }

    public ExamTypes? ExamType { get; set; }
    public int? PlaylistMediaId { get; set; }
    public int? ExamTemplateId { get; set; }

}
