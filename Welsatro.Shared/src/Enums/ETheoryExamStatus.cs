/*
 * Theory exam statuses stored as short and written to JSON by member name. Values 0 to 9 cover
 * student and teacher steps and have underscore descriptions. Values 10 to 21 are further states
 * without descriptions.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter<ETheoryExamStatus>))]
    public enum ETheoryExamStatus : short
    {
        /// <summary>
        /// The string converter writes the member name, for example StudentAssigned, not this
        /// description.
        /// </summary>
        [Description("Student_Assigned")]
        StudentAssigned = 0,
        [Description("Student_Accepted")]
        StudentAccepted = 1,
        [Description("Student_Uploading")]
        StudentUploading = 2,
        [Description("Student_Upload_Complete")]
        StudentUploadComplete = 3,
        [Description("Teacher_Assigned")]
        TeacherAssigned = 4,
        [Description("Teacher_Accepted")]
        TeacherAccepted = 5,
        [Description("Teacher_Rejected")]
        TeacherRejected = 6,
        [Description("Teacher_Checking")]
        TeacherChecking = 7,
        [Description("Teacher_Checked")]
        TeacherChecked = 8,
        [Description("Student_Recheck")]
        StudentRecheck = 9,
        NotStarted = 10,
        Started = 11,
        Saved = 12,
        SavedOffline = 13,
        SavedOnline = 14,
        Submitted = 15,
        SubmittedOnline = 16,
        CheckingStarted = 17,
        Checked = 18,
        CheckedOffline = 19,
        Completed = 20,
        Rejected = 21
    }
}
