/*
 * Declares the contract for the exam attempt endpoints. Each method carries an HTTP verb attribute
 * and takes its path from the interface route. Reads return attempt DTOs singly, as a list or as a
 * page. Writes return a string.
 */
using Welsatro.Shared.Dtos.ExamSpace;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Controllers.TemplateExam;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Welsatro.Shared.Dtos.Exams;

namespace Welsatro.Shared.Controllers.Exams;

/// <summary>
/// The [controller] and [action] tokens are filled in per method, so every endpoint sits under
/// /api/ followed by the controller and method name.
/// </summary>
[Route("/api/[controller]/[action]/")]
public interface IExamAttemptController : TemplateExam.IAppController
{
    [HttpPost]
    Task<string> UpdateExam(UpdateAttemptStatusDto attempt);

    [HttpPost]
    Task<string> EndExam(EndAttemptStatusDto attempt);

    /// <summary>
    /// The {id} segment is appended after the action path and bound to the Guid parameter.
    /// </summary>
    [HttpGet("{id}")]
    Task<TheoryExamAttemptDto> Get(Guid id, CancellationToken cancellationToken = default);

    [HttpGet]
    Task<PagedResult<TheoryExamAttemptDto>> GetExamAttemptUserList(CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes an untyped key/value map instead of a DTO, so this signature does not fix which
    /// attempt fields an update may carry.
    /// </summary>
    [HttpPut]
    Task<TheoryExamAttemptDto> ExamAttemptUpdate(Dictionary<string, object> attemptDto, CancellationToken cancellationToken = default);

    [HttpPost]
    Task<string> ChangeStatus(ChangeStatusRequest changeStatus, CancellationToken cancellationToken = default);

    [HttpGet]
    Task<List<TheoryExamAttemptDto>> TeacherAssignedExams(CancellationToken cancellationToken = default);

    [HttpGet]
    Task<List<TheoryExamAttemptDto>> TeacherAcceptedExams(CancellationToken cancellationToken = default);
}
