/*
 * Carries a single count of a user's exam attempts.
 */
namespace Welsatro.Shared.Dtos.ExamSpace;
public class UserExamAttemptCountDto
{
    public int UserExamAttemptCount { get; set; }
}
