using System.Text.Json;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Helpers;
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

    [Fact]
    public async Task An_S3_address_on_an_IP_host_takes_its_bucket_from_the_path()
    {
        Assert.Equal(("http://127.0.0.1", "welsatro", "tenant_1/exam_2/student_3.pdf"),
            await "http://127.0.0.1:4569/welsatro/tenant_1/exam_2/student_3.pdf".ParseS3CompatibleUrl());
        Assert.Equal(("https://s3.us-east-1.amazonaws.com", "welsatro", "tenant_1/student_3.pdf"),
            await "https://welsatro.s3.us-east-1.amazonaws.com/tenant_1/student_3.pdf".ParseS3CompatibleUrl());
    }
}
