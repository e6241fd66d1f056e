using System.Text.Json;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Resources;

namespace Welsatro.Shared.Tests;

public class SharedRulesTests
{
    [Fact]
    public void Question_types_travel_by_their_json_names_and_unknown_names_fail()
    {
        var options = new JsonSerializerOptions { TypeInfoResolver = AppJsonContext.Default };

        Assert.Equal("\"fill-in-the-blank\"", JsonSerializer.Serialize(QuestionTypes.FILL_IN_THE_BLANK, options));
        Assert.Equal("\"NUMERICAL\"", JsonSerializer.Serialize(QuestionTypes.NUMERICAL, options));
        Assert.Equal(QuestionTypes.MULTIPLE_RIGHT_ANSWER, JsonSerializer.Deserialize<QuestionTypes>("\"multiple-right-answer\"", options));
        Assert.Equal(QuestionTypes.ESSAY_BASED, JsonSerializer.Deserialize<QuestionTypes>("9", options));
        Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<QuestionTypes>("\"long-answer\"", options));
    }

    [Fact]
    public void App_strings_come_from_the_shipped_resources()
    {
        Assert.Equal("Required attribute validation error", AppStrings.RequiredAttribute_ValidationError);
    }
}
