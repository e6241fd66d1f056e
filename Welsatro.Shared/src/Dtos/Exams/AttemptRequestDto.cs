/*
 * Request fields that start or identify a user's attempt at an exam, including tenant, activation,
 * playlist, template, name, max marks and duration. EndAttemptDto and UpdateAttemptDto derive from
 * it to add status codes or the attempt JSON.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Exams
{
    public class AttemptRequestDto
    {        
        public int AttemptIndex { get; set; }
        public Guid ExamId { get; set; }
        /// <summary>
        /// A DateTime, unlike the DateTimeOffset dates in AttemptDto, so no UTC offset travels with
        /// it.
        /// </summary>
        public DateTime AttemptDate { get; set; }
        public int UserId { get; set; }
        public int ETheoryExamStatus {get;set;}
        public Guid? TenantId {get;set;}
        public Guid Id { get; set; }
        public int? ActivationId { get; set; }
        public string? Serialkey { get; set; }
        public int EExamKind {get;set;}
        public int? AttemptCount { get; set; }
        public Guid? PlaylistId {get;set;}
        public int? PlaylistMediaId { get; set; }
        public string? ExamName { get; set; }
        public float? MaxMarks { get; set; }
        public int? ExamDurationInSeconds { get; set; }
        public short? EExamTypes { get; set; }
        public int? ExamTemplateId { get; set; }
    }
}
