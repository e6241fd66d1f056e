/*
 * Extends the attempt request with exam, result and attempt status codes as plain ints;
 * EndAttemptStatusDto names only the attempt and exam ids.
 */
using System;

namespace Welsatro.Shared.Dtos.Exams
{
    public class EndAttemptDto : AttemptRequestDto
    {        
        public int ExamStatus {get;set;}
        public int ResultStatus {get;set;}
        public int AttemptStatus {get;set;}
    }
    public class EndAttemptStatusDto
    {        
        public Guid Id { get; set; }
        public Guid ExamId { get; set; }
    }
}
