/*
 * Exam settings covering marking, navigation, option display, result type, timing, shuffling, the
 * availability window, tenant, user and allowed attempts. Unlike ExamDto, most flags and numbers
 * here are non-nullable, so missing values read as false or 0. Only the enum settings stay
 * nullable.
 */
using Welsatro.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.Exams
{
    public class CloudExamDto
    {        
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public ExamTypes? ExamType { get; set; }
        public ExamStates? ExamState { get; set; }
        public bool HasNegativeMarking {get;set;}
        /// <summary>
        /// A double, while MaxMarks is a float.
        /// </summary>
        public double NegativeMarks { get; set; }
        public float MaxMarks { get; set; }
        public Visibility? Visibility { get; set; }
        public ExamNavigationStyles? ExamNavigation {get;set;}
        public SectionNavigationStyles? SectionNavigation { get; set; }
        public QuestionNavigationStyles? QuestionNavigation { get; set; }
        public OptionDisplayTypes? OptionDisplayType {get;set;}
        public ExamResultTypes? ResultType { get; set; }
        public int ExamDurationInSeconds { get; set; }
        public bool Timed { get; set; }
        public bool Locked { get; set; }
        public bool ShuffleQuestions { get; set; }
        public bool ShuffleOptions { get; set; }        
        public string Instructions { get; set; }
        public string Tags { get; set; }
        public int JsonVersion {get;set;}
        public Guid TenantId { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Reads 0 when the source gives no value.
        /// </summary>
        public int AllowedAttempts { get; set; }
    }
}
