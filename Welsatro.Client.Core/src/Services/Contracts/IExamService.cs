using Welsatro.Shared.Dtos.Exams;

namespace Welsatro.Client.Core.Services.Contracts;

public interface IExamService
{
    event Action<ExamLoadingEventArgs> OnExamLoadingProgressChanged;

    Task<ExamDto?> GetExamAsync(Guid? ExamId, bool forceRefresh = false, string? templatePath = null);
}
