/*
 * Identifies the content whose quiz is requested, by GUID.
 */
using System;

namespace Welsatro.Shared.Dtos.Content;
public class QuizRetrieveDto
{
    public Guid ContentId { get; set; }
}
