/*
 * Report row for one attempt, with user, exam, playlist and tenant details, timing and score
 * counts. Properties are named in camelCase, so they match camelCase JSON keys without attributes.
 * AttemptResponseList pairs one page of these rows with a total count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Exams
{
    public class AttemptResponse
    {
        public int? id { get; set; }
        public int? userId { get; set; }
        public string examId { get; set; }
        public string tenantId { get; set; }
        public int? attemptIndex { get; set; }
        public string reportFilePath { get; set; }
        public double? percentage { get; set; }
        public string attemptGuid { get; set; }
        public int? eAttemptStatus { get; set; }
        public int? eResultStatus { get; set; }

        /// <summary>
        /// Gets and sets the StartDateTime.
        /// </summary>
        public DateTime? startDateTime { get; set; }

        /// <summary>
        /// Gets and sets the EndDateTime.
        /// </summary>
        public DateTime? endDateTime { get; set; }
        public string playListId { get; set; }
        public int? activationId { get; set; }

        public int? totalQuestions { get; set; }
        public int? attempted { get; set; }
        public int? correct { get; set; }
        public int? wrong { get; set; }
        public int? notAttempted { get; set; }
        public int? durationInSeconds { get; set; }
        /// <summary>
        /// Held as int here, while AttemptDto holds marks as float, so fractional marks cannot be
        /// carried in this field.
        /// </summary>
        public int? marksObtained { get; set; }
        public int? outOfMarks { get; set; }
        public string userDisplayName { get; set; }
        /// <summary>
        /// These dynamic fields accept any JSON value; with System.Text.Json they arrive as
        /// JsonElement, so callers must read them that way rather than cast them to string or
        /// DateTime.
        /// </summary>
        public dynamic userMobileNumber { get; set; }
        public dynamic userEmail { get; set; }
        public dynamic activationDate { get; set; }
        public dynamic expiryDate { get; set; }
        public string examName { get; set; }
        public string playlistName { get; set; }
        public dynamic tenantName { get; set; }
        public dynamic eExamType { get; set; }
    }
    public class AttemptResponseList
    {
        /// <summary>
        /// Null until assigned; totalCount may be larger than the number of items.
        /// </summary>
        public List<AttemptResponse> items { get; set; }
        public int? totalCount { get; set; }
    }
}
