/*
 * Difficulty levels written to JSON by name. The values 1, 5 and 10 leave 0, the default, without
 * a name.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter<DifficultyLevels>))]
    public enum DifficultyLevels
    {
        EASY = 1,       
        MODERATE = 5,
        DIFFICULT = 10
    }
}
