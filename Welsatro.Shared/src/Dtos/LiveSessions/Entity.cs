/*
 * Declares two identical shapes, each holding only an optional string EntityId.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class Entity
{
    public string? EntityId { get; set; }
}

public class EntityDto
{
    public string? EntityId { get; set; }
}
