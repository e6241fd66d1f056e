using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

/// <summary>
/// Reads and writes QuestionTypes by the JsonPropertyName of each member ("single-right-answer"),
/// by the member's own name where it has none; a number is read as the member's value.
/// </summary>
public class QuestionTypesJsonConverter : JsonConverter<QuestionTypes>
{
    private static readonly Dictionary<QuestionTypes, string> names = Enum.GetValues<QuestionTypes>()
        .ToDictionary(v => v, v => typeof(QuestionTypes).GetField(v.ToString())!.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? v.ToString());

    public override QuestionTypes Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType == JsonTokenType.Number)
            return (QuestionTypes)reader.GetInt32();

        var text = reader.GetString();
        foreach (var (value, name) in names)
        {
            if (string.Equals(name, text, StringComparison.OrdinalIgnoreCase) || string.Equals(value.ToString(), text, StringComparison.OrdinalIgnoreCase))
                return value;
        }
        throw new JsonException($"Unknown question type '{text}'.");
    }

    public override void Write(Utf8JsonWriter writer, QuestionTypes value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(names[value]);
    }
}
