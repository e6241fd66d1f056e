/*
 * Converts stored exam attempts into other shapes. ToAttempt builds an AttemptDto,
 * ToTheoryExamAttempt builds a TheoryExamAttemptDto, and ToTheoryExamAttemptList applies
 * ToTheoryExamAttempt to each item of a sequence. ToAttempt replaces missing GUIDs with Guid.Empty
 * and a missing start time with DateTimeOffset.MinValue, while ToTheoryExamAttempt keeps most
 * nulls as nulls. Each DateTime is wrapped with new DateTimeOffset, which takes its offset from
 * the value's Kind: zero for Utc and the local offset otherwise.
 */
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Exams;
public static class UserExamAttemptDtoExtensions
{
	/// <summary>
	/// This method has no null check, so a null receiver throws NullReferenceException. A null
	/// AttemptIndex becomes 0 because Convert.ToInt32 returns 0 for null. A null EAttemptStatus is
	/// cast from 0, and a null Percentage becomes 0.
	/// </summary>
	public static AttemptDto ToAttempt(this UserExamAttemptDto userExamAttemptDto) => new AttemptDto
	{
		AttemptId = userExamAttemptDto.AttemptGuid ?? Guid.Empty,
		AttemptVersion = Convert.ToInt32(userExamAttemptDto.AttemptIndex),
		ExamId = userExamAttemptDto.ExamId ?? Guid.Empty,
		AttemptStartDate = userExamAttemptDto.StartDateTime.HasValue ? new DateTimeOffset(userExamAttemptDto.StartDateTime.Value) : DateTimeOffset.MinValue,
		AttemptEndDate = userExamAttemptDto.EndDateTime.HasValue ? new DateTimeOffset(userExamAttemptDto.EndDateTime.Value) : null,
		UserId = userExamAttemptDto.UserId,
		ExamAttemptStatus = (ExamAttemptStatus)(userExamAttemptDto.EAttemptStatus ?? default(short)),
		MarksObtained = userExamAttemptDto.MarksObtained,
		TotalQuestion = userExamAttemptDto.TotalQuestions,
		MaxMarks = userExamAttemptDto.OutOfMarks == null ? null : (int?)userExamAttemptDto.OutOfMarks.Value,
		Percentage = userExamAttemptDto.Percentage ?? default(float),
		AttemptData = userExamAttemptDto.AttemptData,
	};
	/// <summary>
	/// Returns null for a null receiver instead of throwing, so the list mapper below can pass null
	/// items through.
	/// </summary>
	public static TheoryExamAttemptDto? ToTheoryExamAttempt(this UserExamAttemptDto dto)
	{
		if (dto == null)
		{
			return null;
		}
		// Id and AttemptId both come from AttemptGuid, and AttemptDate and StartedAt both come
		// from StartDateTime. ETheoryExamStatus falls back to Submitted only when EAttemptStatus
		// is null. Any present short, such as 3, is cast straight to the enum even if no member
		// has that value. ResultStatus holds the number as text, so 2 gives "2" rather than an
		// enum name.
		return new TheoryExamAttemptDto
		{
			Id = dto.AttemptGuid.GetValueOrDefault(Guid.Empty),
			AttemptId = dto.AttemptGuid,
			ExamId = dto.ExamId,
			TenantId = dto.TenantId,
			UserId = dto.UserId,
			ActivationId = dto.ActivationId,
			EAttemptStatus = (dto.EAttemptStatus.HasValue ? ((int?)dto.EAttemptStatus) : null),
			AttemptIndex = (dto.AttemptIndex.HasValue ? ((int?)dto.AttemptIndex) : null),
			PlaylistId = dto.PlayListId,
			AttemptDate = (dto.StartDateTime.HasValue ? new DateTimeOffset(dto.StartDateTime.Value) : null),
			StartedAt = (dto.StartDateTime.HasValue ? new DateTimeOffset(dto.StartDateTime.Value) : null),
			EndedAt = (dto.EndDateTime.HasValue ? new DateTimeOffset(dto.EndDateTime.Value) : null),
			TotalQuestion = dto.TotalQuestions,
			WrongQuestion = dto.Wrong,
			RightQuestion = dto.Correct,
			TeacherSheet = dto.TeacherSheet,
			MarksObtained = (dto.MarksObtained.HasValue ? ((int?)Math.Round((double)dto.MarksObtained.Value)) : null),
			ExamAttemptJson = dto.ExamAttemptJson,
			UserDisplayName = dto.UserDisplayName,
			TenantName = dto.TenantName,
			ExamName = dto.ExamName,
			PlaylistName = dto.PlaylistName,
			Percentage = dto.Percentage,
			ReportFilePath = dto.ReportFilePath,
			ModelAnswerPaperPath = dto.ModelAnswerPaperPath,
			ExamQuestionPaperPath = dto.ExamQuestionPaperPath,
			EExamType = (dto.EExamType.HasValue ? ((int?)dto.EExamType.Value) : null),
			ETheoryExamStatus = (ETheoryExamStatus?)dto.EAttemptStatus ?? ETheoryExamStatus.Submitted,
			StudentSheet = dto.StudentSheet,
			ResultStatus = dto.EResultStatus.ToString()
		};
	}
	/// <summary>
	/// Null input gives null and an empty sequence gives an empty list. Otherwise the result has
	/// one entry per item, in the same order.
	/// </summary>
	public static List<TheoryExamAttemptDto>? ToTheoryExamAttemptList(this IEnumerable<UserExamAttemptDto>? dto)
	{
		if (dto == null)
		{
			return null;
		}
		// Count() sizes the list up front, which walks the sequence once before the loop walks it
		// again.
		List<TheoryExamAttemptDto> list = new List<TheoryExamAttemptDto>(dto.Count());
		foreach (UserExamAttemptDto item in dto)
		{
			// The null-forgiving operator only silences the compiler. A null item makes
			// ToTheoryExamAttempt return null, and that null is added to the list as an entry.
			list.Add(item.ToTheoryExamAttempt()!);
		}
		return list;
	}
}
