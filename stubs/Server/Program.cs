// Stand-in for the product's backend web API, which is not part of this project: it serves the
// api/... endpoints that the typed clients of Welsatro.Shared (Microsoft/Extensions/DependencyInjection) call
// from the client jobs, over an in-memory store seeded from a JSON file (--data), plus the
// playlists' JSON documents and the sample media files. Sign-in issues an HMAC-signed JWT. Binds
// to 127.0.0.1 only. Start: dotnet run --project stubs/Server -- --data stubs/Server/sample-data.json
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;
using Welsatro.Server;
using Welsatro.Shared;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Identity;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Services;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
var config = builder.Configuration;
var serverUrl = (config["urls"] ?? "http://127.0.0.1:5050").Split(';')[0];
if (!new Uri(serverUrl).IsLoopback) throw new InvalidOperationException("The stand-in binds to 127.0.0.1 only.");
builder.WebHost.UseUrls(serverUrl);
var dataPath = config["data"] ?? Path.Combine(AppContext.BaseDirectory, "sample-data.json");
var store = Store.Load(dataPath, serverUrl, config["S3:ServiceUrl"]!);
var signingKey = config["Jwt:SigningKey"] is { Length: > 0 } k ? Encoding.UTF8.GetBytes(k) : RandomNumberGenerator.GetBytes(32);
var tokenLifetime = TimeSpan.FromMinutes(config.GetValue("Jwt:AccessTokenMinutes", 60));
var gate = new object();

var filesFolder = Path.GetFullPath(config["files"] ?? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath))!, "files"));

var app = builder.Build();
var s3 = Store.S3Client(config.GetSection("S3"));
if (config.GetValue("S3:Seed", true))
    _ = store.SeedS3Async(config.GetSection("S3"), filesFolder, app.Logger);

app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(filesFolder),
    RequestPath = "/files",
    ServeUnknownFileTypes = true,
});

// ---- identity: sign-in, refresh, sign-up, current user, sign-out ----
UserRec? Caller(HttpContext http)
{
    if (http.Items.TryGetValue("user", out var cached)) return (UserRec?)cached;
    UserRec? user = null;
    var header = http.Request.Headers.Authorization.ToString();
    if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && ReadToken(header[7..].Trim()) is { } claims
        && Guid.TryParse(claims[AppClaimTypes.SESSION_ID]?.ToString(), out var sid))
        lock (gate)
            if (store.Sessions.FirstOrDefault(s => s.Id == sid) is { } session)
                user = store.User(session.UserId);
    http.Items["user"] = user;
    return user;
}
Session? CallerSession(HttpContext http) =>
    Caller(http) is null ? null : store.Sessions.FirstOrDefault(s => s.Id.ToString() == ReadToken(http.Request.Headers.Authorization.ToString()[7..].Trim())![AppClaimTypes.SESSION_ID]!.ToString());

string Sign(string data) => Base64Url(HMACSHA256.HashData(signingKey, Encoding.ASCII.GetBytes(data)));
static string Base64Url(byte[] bytes) => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
static byte[] FromBase64Url(string s) => Convert.FromBase64String(s.Replace('-', '+').Replace('_', '/').PadRight(s.Length + (4 - s.Length % 4) % 4, '='));

JsonObject? ReadToken(string token)
{
    var parts = token.Split('.');
    if (parts.Length != 3 || !CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(Sign(parts[0] + "." + parts[1])), Encoding.ASCII.GetBytes(parts[2])))
        return null;
    var payload = JsonNode.Parse(FromBase64Url(parts[1]))!.AsObject();
    return payload["exp"]!.GetValue<long>() > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? payload : null;
}

SignInResponseDto IssueTokens(UserRec user, Session session)
{
    var now = DateTimeOffset.UtcNow;
    var claims = new JsonObject
    {
        ["nameid"] = user.Id.ToString(),
        ["unique_name"] = user.UserName,
        ["email"] = user.Email,
        ["given_name"] = user.FullName ?? user.UserName,
        ["tenant_id"] = user.TenantId.ToString(),
        [AppClaimTypes.SESSION_ID] = session.Id.ToString(),
        ["iss"] = config["Jwt:Issuer"],
        ["iat"] = now.ToUnixTimeSeconds(),
        ["nbf"] = now.ToUnixTimeSeconds(),
        ["exp"] = now.Add(tokenLifetime).ToUnixTimeSeconds(),
    };
    var unsigned = Base64Url("""{"alg":"HS256","typ":"JWT"}"""u8.ToArray()) + "." + Base64Url(Encoding.UTF8.GetBytes(claims.ToJsonString()));
    session.RefreshToken = Base64Url(RandomNumberGenerator.GetBytes(32));
    return new() { TokenType = "Bearer", AccessToken = unsigned + "." + Sign(unsigned), ExpiresIn = (long)tokenLifetime.TotalSeconds, RefreshToken = session.RefreshToken };
}

static IResult Problem(int status, string title) => Results.Problem(title: title, statusCode: status);
static IResult NoPlaylist() => Results.Content("null", "application/json");

app.MapPost("api/Identity/SignIn", (SignInRequestDto request) =>
{
    lock (gate)
    {
        var user = store.Data.Users.FirstOrDefault(u =>
            (request.UserName is { Length: > 0 } && string.Equals(u.UserName, request.UserName, StringComparison.OrdinalIgnoreCase))
            || (request.Email is { Length: > 0 } && string.Equals(u.Email, request.Email, StringComparison.OrdinalIgnoreCase))
            || (request.PhoneNumber is { Length: > 0 } && u.PhoneNumber == request.PhoneNumber));
        if (user is null || request.Password is null || !CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(user.Password ?? ""), Encoding.UTF8.GetBytes(request.Password)))
            return Problem(401, "Invalid user name or password.");
        var session = new Session(Guid.NewGuid(), user.Id, request.DeviceInfo);
        store.Sessions.Add(session);
        return Results.Ok(IssueTokens(user, session));
    }
});

app.MapPost("api/Identity/Refresh", (RefreshRequestDto request) =>
{
    lock (gate)
    {
        var session = store.Sessions.FirstOrDefault(s => request.RefreshToken is { Length: > 0 } && s.RefreshToken == request.RefreshToken);
        return session is null ? Problem(401, "Invalid refresh token.") : Results.Ok((TokenResponseDto)IssueTokens(store.User(session.UserId)!, session));
    }
});

app.MapPost("api/Identity/SignUp", (SignUpRequestDto request) =>
{
    lock (gate)
    {
        if (string.IsNullOrEmpty(request.Password) || (string.IsNullOrEmpty(request.UserName) && string.IsNullOrEmpty(request.Email)))
            return Problem(400, "A user name or email and a password are required.");
        if (store.Data.Users.Any(u => (request.UserName is not null && string.Equals(u.UserName, request.UserName, StringComparison.OrdinalIgnoreCase))
                                   || (request.Email is not null && string.Equals(u.Email, request.Email, StringComparison.OrdinalIgnoreCase))))
            return Problem(409, "The user already exists.");
        store.Data.Users.Add(new UserRec
        {
            Id = store.Data.Users.Max(u => u.Id) + 1, UserName = request.UserName ?? request.Email, Email = request.Email,
            PhoneNumber = request.PhoneNumber, Password = request.Password, TenantId = AppConstants.TenantId,
        });
        return Results.Ok();
    }
});

var api = app.MapGroup("").AddEndpointFilter(async (ctx, next) => Caller(ctx.HttpContext) is null ? Results.Unauthorized() : await next(ctx));
UserRec Me(HttpContext http) => Caller(http)!;

api.MapGet("api/User/GetCurrentUser", (HttpContext http) =>
{
    var u = Me(http);
    return new UserDto { Id = u.Id, UserName = u.UserName, Email = u.Email, PhoneNumber = u.PhoneNumber, FullName = u.FullName, Gender = u.Gender, BirthDate = u.BirthDate, ProfileImageName = u.ProfileImageName };
});

api.MapPost("api/User/SignOut", (HttpContext http) => { lock (gate) store.Sessions.Remove(CallerSession(http)!); return Results.Ok(); });

// A content lock per device: starting content refuses while a session of the same user on another
// device (the sign-in's DeviceInfo) holds a lock on that playlist taken within the last 4 hours.
api.MapPut("api/User/UpdateSessionForStart", (HttpContext http, Dictionary<string, JsonElement> pairs) =>
{
    lock (gate)
    {
        var session = CallerSession(http)!;
        if (!Guid.TryParse(Value(pairs, "playlistId"), out var playlistId)) return Problem(400, "playlistId is required.");
        var other = store.Sessions.FirstOrDefault(s => s.UserId == session.UserId && s.DeviceInfo != session.DeviceInfo
            && s.Lock?.PlaylistId == playlistId && s.Lock?.Since > DateTime.UtcNow.AddHours(-4));
        if (other is not null) return Results.Ok(new SessionLocker { Success = false, DeviceInfo = other.DeviceInfo });
        session.Lock = (playlistId, DateTime.UtcNow);
        return Results.Ok(new SessionLocker { Success = true, DeviceInfo = session.DeviceInfo });
    }
});

api.MapPut("api/User/UpdateSessionForStop", (HttpContext http, Dictionary<string, JsonElement> pairs) =>
{
    lock (gate) { CallerSession(http)!.Lock = null; return true; }
});

static string? Value(IDictionary<string, JsonElement> pairs, string key) =>
    pairs.FirstOrDefault(kv => string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)).Value is { ValueKind: not JsonValueKind.Undefined and not JsonValueKind.Null } v
        ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText()) : null;

// Writes each pair onto the same-named property (any case) of the target.
static void Merge<T>(T target, IDictionary<string, JsonElement> pairs)
{
    foreach (var (key, value) in pairs)
        if (typeof(T).GetProperty(key, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance) is { CanWrite: true } prop)
            prop.SetValue(target, value.Deserialize(prop.PropertyType, Store.Json));
}

static PagedResult<T> Page<T>(IEnumerable<T> items, HttpRequest request)
{
    // OData's $filter in the forms the clients send (contains(tolower(Name),'text') and PlayListId eq {guid}) and $orderby ("Name asc, Date desc").
    object? Value(T item, string name) => typeof(T).GetProperty(name)?.GetValue(item);
    if (System.Text.RegularExpressions.Regex.Match(request.Query["$filter"].ToString(), @"^contains\(tolower\((\w+)\),'(.*)'\)$") is { Success: true } filter)
        items = items.Where(i => Value(i, filter.Groups[1].Value)?.ToString()?.ToLowerInvariant().Contains(filter.Groups[2].Value.Replace("''", "'")) == true);
    else if (System.Text.RegularExpressions.Regex.Match(request.Query["$filter"].ToString(), @"^(\w+) eq ([\w-]+)$") is { Success: true } equal)
        items = items.Where(i => string.Equals(Value(i, equal.Groups[1].Value)?.ToString(), equal.Groups[2].Value, StringComparison.OrdinalIgnoreCase));
    foreach (var order in request.Query["$orderby"].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Reverse())
        items = order.Split(' ') is [var name, "desc"] ? items.OrderByDescending(i => Value(i, name)) : items.OrderBy(i => Value(i, order.Split(' ')[0]));
    var all = items.ToList();
    var skip = int.TryParse(request.Query["$skip"], out var s) ? s : 0;
    var top = int.TryParse(request.Query["$top"], out var t) ? t : all.Count;
    return new PagedResult<T>(all.Skip(skip).Take(top).ToArray(), all.Count);
}

// ---- time ----
app.MapGet("api/DeviceTimeInfo", () => new[] { DateTime.UtcNow.ToString("O") });

// ---- playlists and their documents ----
app.MapGet("api/Playlist/GetPublicPlaylistsWithTenantId", (HttpRequest request, Guid tenantId) =>
    Page(store.Data.Courses.Select(c => c.Playlist).Where(p => p.TenantId == tenantId && p.EVisibility == EVisibility.Public), request));

// No such course (or none the user may see) is answered with null, on which the course page shows its not-found page.
app.MapPost("api/Playlist/GetPublicPlaylistWithPlaylistId", (Guid playlistId) =>
    store.Course(playlistId)?.Playlist is { EVisibility: EVisibility.Public } p ? Results.Ok(p) : NoPlaylist());

api.MapPost("api/Playlist/PlaylistByPlaylistId", (HttpContext http, Guid playlistId) =>
{
    lock (gate)
        return store.Course(playlistId)?.Playlist is { } p && store.CanSee(p, Me(http)) ? Results.Ok(store.ForUser(p, Me(http))) : NoPlaylist();
});

api.MapGet("api/Playlist/GetPlaylistsByTenantId", (HttpContext http) =>
{
    var me = Me(http);
    lock (gate)
        return Page(store.Data.Courses.Select(c => c.Playlist).Where(p => p.TenantId == me.TenantId && (p.UserId == me.Id || store.ActivationFor(me, p.PlaylistId) is not null)), http.Request);
});

app.MapGet("playlists/{playlistId:guid}/{kind}.json", (HttpContext http, Guid playlistId, string kind) =>
{
    lock (gate)
    {
        if (store.Course(playlistId) is not { } course || !store.CanSee(course.Playlist, Caller(http))) return Problem(404, "Playlist not found.");
        var items = course.Documents().FirstOrDefault(d => d.Kind == kind).Items;
        return items is null ? Problem(404, "No such document.") : Results.Text(items.ToJsonString(), "application/json");
    }
});

// ---- serial keys, activations, devices ----
api.MapPost("api/ActivationLog/ActivateSerialKeyByTenant", (HttpContext http, SerialKeyActivationDtoWithTenantId request) =>
{
    var me = Me(http);
    lock (gate)
    {
        var key = store.Data.SerialKeys.FirstOrDefault(k => k.TenantId == request.TenantId && string.Equals(k.Key, request.SerialKey?.Trim(), StringComparison.OrdinalIgnoreCase));
        var taken = key is null ? null : store.Activations.FirstOrDefault(a => a.Key == key);
        var log = new ActivationLogDto { Id = store.ActivationLogs.Count + 1, SerialKeyId = key?.Id ?? 0, UserId = me.Id, InsertDate = DateTime.UtcNow, InsertUserId = me.Id, IsActive = 1 };
        log.Message = key switch
        {
            null => "Invalid serial key.",
            { Disabled: true } => "This serial key is disabled.",
            { DateOfExpiry: { } d } when d < DateTime.UtcNow => "This serial key has expired.",
            _ when taken is not null && taken.Activation.UserId != me.Id => "This serial key is already activated by another user.",
            _ when taken is not null => "This serial key is already activated.",
            _ => null,
        };
        if (log.Message is null)
        {
            var activation = new Activation
            {
                Id = store.Activations.Count + 1, SerialKeyId = key!.Id, SerialKeyName = key.Key, UserId = me.Id, UserName = me.UserName, DisplayName = me.FullName,
                ActivationDate = DateTime.UtcNow, ExpiryDate = DateTime.UtcNow.AddDays(key.ValidityInDays), TenantId = key.TenantId.ToString(), InsertDate = DateTime.UtcNow, InsertUserId = me.Id, IsActive = 1,
            };
            store.Activations.Add(new(activation, key));
            (log.ActivationId, log.EStatus, log.Message) = (activation.Id, (short)ESerialKeyStatus.Activated, "Activated.");
        }
        else if (taken is not null && taken.Activation.UserId == me.Id)
            log.ActivationId = taken.Activation.Id;
        store.ActivationLogs.Add(log);
        return log;
    }
});

api.MapPost("api/Activation/GetActivationsWithDetailsForTenant", (HttpContext http, ActivationTenantDto request) =>
{
    lock (gate)
        return Page(store.ActiveActivations(Me(http), request.TenantId).Select(a => new ActivationDetail
        {
            Activation = a.Activation, ActivationId = a.Activation.Id, SerialKey = a.Key.Key, DateOfExpiry = a.Activation.ExpiryDate, ValidityInDays = a.Key.ValidityInDays,
            ViewsPerContent = a.Key.ViewsPerContent, WatchTime = a.Key.WatchTime, AllowedSecondScreen = a.Key.AllowedSecondScreen, EStatus = ESerialKeyStatus.Activated,
            PlaylistId = a.Key.PlaylistIds.FirstOrDefault(), TenantName = store.Data.Tenants.FirstOrDefault(t => t.Id == a.Key.TenantId)?.Name,
            SerialkeyPlaylist = a.Key.PlaylistIds.Select(id => new SerialkeyPlaylist { SerialKeyId = a.Key.Id, PlaylistId = id, SerialKey = a.Key.Key, PlaylistName = store.Course(id)?.Playlist.Name, IsActive = 1 }).ToList(),
        }), http.Request);
});

api.MapPost("api/PlaylistUser/GetPlaylistUserByTenantId", (HttpContext http, [FromBody] Guid tenantId) =>
{
    var me = Me(http);
    lock (gate)
        return Page(store.ActiveActivations(me, tenantId).SelectMany(a => a.Key.PlaylistIds).Distinct()
            .Select(store.Course).OfType<Course>().Select(c => store.ForUser(c.Playlist, me)), http.Request);
});

api.MapPost("api/PlaylistUser/Notification", (HttpContext http, SendNotifactionInfo info) =>
    store.Course(info.PlaylistId)?.Playlist.UserId == Me(http).Id ? Results.Ok() : Problem(403, "Only the playlist's owner can notify its users."));

WithinDevice? OwnDevice(UserRec me, int? activationId) =>
    store.Activations.Any(a => a.Activation.Id == activationId && a.Activation.UserId == me.Id) ? store.Devices.FirstOrDefault(d => d.ActivationId == activationId) : null;

api.MapGet("api/DeviceDetails/GetDeviceDetailsWithActivation", (HttpContext http, int activationId) =>
{
    lock (gate) return OwnDevice(Me(http), activationId) is { } d ? Results.Ok(d) : Problem(404, "No device details for this activation.");
});

api.MapPost("api/DeviceDetails/Create", (HttpContext http, WithinDevice device) =>
{
    var me = Me(http);
    lock (gate)
    {
        if (!store.Activations.Any(a => a.Activation.Id == device.ActivationId && a.Activation.UserId == me.Id)) return Problem(404, "Activation not found.");
        if (OwnDevice(me, device.ActivationId) is not null) return Problem(409, "Device details already exist for this activation.");
        device.Id = store.Devices.Count + 1;
        device.UserId = me.Id;
        store.Devices.Add(device);
        return Results.Ok(device);
    }
});

api.MapPut("api/DeviceDetails/UpdateDeviceDetails", (HttpContext http, Dictionary<string, JsonElement> pairs) =>
{
    lock (gate)
    {
        if (OwnDevice(Me(http), int.TryParse(Value(pairs, "ActivationId"), out var id) ? id : null) is not { } device) return Problem(404, "No device details for this activation.");
        Merge(device, pairs);
        return Results.Ok(device);
    }
});

// ---- playback: VOD, quiz, template exams, comments, likes ----
IResult Vod(Guid contentId, UserRec? me)
{
    lock (gate)
    {
        if (store.Content(contentId) is not var (course, item)) return Problem(404, "Content not found.");
        var open = me is null ? Store.Str(item, "eVisibility") == "Global" : store.CanSee(course.Playlist, me);
        if (!open) return Problem(403, "This content is not available to you.");
        return Results.Ok(new VodResponseDto
        {
            streamingUrl = Store.Str(item, "contentM3u8FilePrimaryUrl") ?? Store.Str(item, "contentDownloadFilePrimaryUrl")!,
            thumbnailurl = Store.Str(item, "contentThumbnail")!,
            subtitleUrls = [],
        });
    }
}
api.MapPost("api/ContentMedia/RetrieveVod", (HttpContext http, VodRequestDto request) => Vod(request.ContentId, Me(http)));
app.MapPost("api/ContentMedia/RetrieveVodForAllowAnonymous", (VodRequestDto request) => Vod(request.ContentId, null));

app.MapPost("api/ContentMedia/RetrieveQuiz", (QuizRetrieveDto request) =>
    File.Exists(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath))!, "files", $"quiz_{request.ContentId}.json"))
        ? Results.Text($"{serverUrl}/files/quiz_{request.ContentId}.json") : Problem(404, "This content has no quiz."));

api.MapPost("api/S3/ProcessExamJsonFromS3", (string examtemplateId) =>
    store.Data.ExamTemplates.FirstOrDefault(t => t.TemplateId == examtemplateId) is { } t
        ? Results.Ok(new TemplateExamResponse { ExamId = t.ExamId.ToString(), Url = $"{config["S3:ServiceUrl"]!.TrimEnd('/')}/{config["S3:ExamBucket"]}/exam_{t.ExamId}", EExamType = t.EExamType })
        : Problem(404, "Exam template not found."));

app.MapPost("api/ContentComment/GetContentComment", (HttpRequest http, CommentListRequestDto request) =>
{
    lock (gate)
        return Page(store.Data.Comments.Where(c => c.ContentId == request.ContentId?.ToString() && (request.TenantId is null || c.TenantId == request.TenantId.ToString())).OrderBy(c => c.CommentTime), http);
});

api.MapPost("api/ContentComment/Create", (HttpContext http, CommentCreateRequestDto request) =>
{
    var me = Me(http);
    lock (gate)
    {
        var comment = new CommentListEntity
        {
            Id = store.Data.Comments.Count + 1, CommentText = request.CommentText, ContentId = request.ContentId?.ToString(), TenantId = request.TenantId?.ToString(), UserId = me.Id,
            UserName = me.FullName ?? me.UserName, TreeId = request.TreeId, CommentLevel = request.CommentLevel, InsertDate = DateTime.UtcNow, CommentTime = DateTime.UtcNow,
        };
        store.Data.Comments.Add(comment);
        return new CommentCreateResponseDto { EntityId = comment.Id };
    }
});

// EStatus 1 likes, 2 dislikes, 0 only reads; repeating the current choice takes it back.
api.MapPost("api/ContentLikesDislikes/CountOfUserLikesDisLikes", (HttpContext http, LikeDislikeRequestDto request) =>
{
    var me = Me(http);
    var content = request.ContentId?.ToString() ?? "";
    lock (gate)
    {
        store.Reactions.TryGetValue((content, me.Id), out var current);
        if (request.EStatus is 1 or 2)
            if (current == request.EStatus) store.Reactions.Remove((content, me.Id));
            else store.Reactions[(content, me.Id)] = request.EStatus.Value;
        var all = store.Reactions.Where(r => r.Key.ContentId == content).ToList();
        return new LikeDislikeResponseDto { Likes = all.Count(r => r.Value == 1), Dislikes = all.Count(r => r.Value == 2), Status = store.Reactions.GetValueOrDefault((content, me.Id)) };
    }
});

api.MapPost("api/ContentLikesDislikes/List", (LikeDislikeListRequestDto request) =>
{
    lock (gate)
        return new LikeDislikeListResponseDto
        {
            Data = store.Reactions.Where(r => request.Equalityfilter?.ContentId is null || r.Key.ContentId == request.Equalityfilter.ContentId.ToString())
                .Select((r, i) => new LikeDislikeEntityDto { Id = i + 1, ContentId = r.Key.ContentId, UserId = r.Key.UserId, EStatus = r.Value, IsActive = 1, InsertUserId = r.Key.UserId }).ToList(),
        };
});

// ---- exam attempts ----
UserExamAttemptDto ToUserAttempt(TheoryExamAttemptDto a) => new()
{
    UserId = a.UserId, ExamId = a.ExamId, TenantId = a.TenantId, AttemptIndex = (short?)a.AttemptIndex, AttemptGuid = a.Id, EAttemptStatus = (short?)a.EAttemptStatus,
    StartDateTime = a.StartedAt?.UtcDateTime, EndDateTime = a.EndedAt?.UtcDateTime, PlayListId = a.PlaylistId, ActivationId = a.ActivationId, ExamName = a.ExamName,
    PlaylistName = a.PlaylistName, TenantName = a.TenantName, EExamType = (short?)a.EExamType, ExamAttemptJson = a.ExamAttemptJson, TeacherSheet = a.TeacherSheet,
    StudentSheet = a.StudentSheet, MarksObtained = a.MarksObtained, OutOfMarks = a.MaxMarks, UserDisplayName = a.UserDisplayName, ReportFilePath = a.ReportFilePath,
    ModelAnswerPaperPath = a.ModelAnswerPaperPath, ExamQuestionPaperPath = a.ExamQuestionPaperPath, Percentage = a.Percentage,
    TotalQuestions = a.TotalQuestion, Correct = a.RightQuestion, Wrong = a.WrongQuestion, AttemptData = store.Answers.GetValueOrDefault(a.Id),
    EResultStatus = (short)(a.EndedAt is null ? 0 : 1),
};
TheoryExamAttemptDto? OwnAttempt(UserRec me, Guid id) => store.Attempts.FirstOrDefault(a => a.Id == id && (a.UserId == me.Id || a.TeacherId == me.Id));

// Reads the JSON that a client put into S3 at the address it sent ({ServiceUrl}{bucket}/{key}).
async Task<T?> ReadS3<T>(string url)
{
    var path = new Uri(url).AbsolutePath.TrimStart('/').Split('/', 2);
    using var response = await s3.GetObjectAsync(path[0], Uri.UnescapeDataString(path[1]));
    return await JsonSerializer.DeserializeAsync<T>(response.ResponseStream, Store.Json);
}

// Keeps the attempt's marked answers (as the server's rows, without the client's local ids) with their total.
void Record(TheoryExamAttemptDto a, List<AttemptDataDto> answers, float marks)
{
    answers.ForEach(x => x.AttemptDataId = 0);
    store.Answers[a.Id] = answers;
    a.MarksObtained = (int)Math.Round(marks);
    a.Percentage = a.MaxMarks > 0 ? marks * 100 / a.MaxMarks : null;
}

// Marks an objective attempt's answers against its exam package's keys: a question earns its marks when
// the options chosen are exactly its right ones; each wrong one costs the exam's negative marks.
void Score(TheoryExamAttemptDto a, List<AttemptDataDto> answers)
{
    if (store.Data.ExamPackages.FirstOrDefault(p => p.ExamId == a.ExamId)?.Files is not { } files) return;
    var questions = files["questions.json"].AsArray();
    var options = files["questionOptions.json"].AsArray();
    foreach (var answer in answers)
    {
        var question = questions.FirstOrDefault(q => (int?)q!["id"] == answer.QuestionId);
        answer.RightAnswer = options.Where(o => question is not null && (int?)o!["questionId"] == (int?)question["questionId"] && (bool?)o["isCorrect"] == true)
            .Select(o => o!["id"]!.ToString()).ToArray();
        answer.MarksObtained = answer.SelectedOptions is { Length: > 0 } chosen && chosen.Order().SequenceEqual(answer.RightAnswer.Order()) ? (float?)question!["marks"] ?? 0 : 0;
    }
    (a.TotalQuestion, a.RightQuestion) = (questions.Count, answers.Count(x => x.MarksObtained > 0));
    a.WrongQuestion = answers.Count(x => x.SelectedOptions?.Length > 0) - a.RightQuestion;
    var negative = (bool?)files["exam.json"]["hasNegativeMarks"] == true ? (float?)files["exam.json"]["negativeMarks"] ?? 0 : 0;
    Record(a, answers, answers.Sum(x => x.MarksObtained ?? 0) - a.WrongQuestion.Value * negative);
}

api.MapPost("api/ExamAttempt/StartExam", (HttpContext http, AttemptRequestDto request) =>
{
    var me = Me(http);
    lock (gate)
    {
        var id = request.Id == Guid.Empty ? Guid.NewGuid() : request.Id;
        if (OwnAttempt(me, id) is null)
        {
            if (store.Attempts.Any(a => a.Id == id)) return Problem(409, "The attempt id is taken.");
            // What the request leaves out comes from the server's own record of the exam.
            var exam = store.Exam(request.ExamId);
            var record = exam?.Item ?? new JsonObject();
            var playlistId = request.PlaylistId ?? exam?.Course.Playlist.PlaylistId;
            store.Attempts.Add(new TheoryExamAttemptDto
            {
                Id = id, AttemptId = id, ExamId = request.ExamId, TenantId = request.TenantId ?? me.TenantId, UserId = me.Id, ActivationId = request.ActivationId,
                SerialKey = request.Serialkey, EExamKind = request.EExamKind, EExamType = request.EExamTypes, ETheoryExamStatus = (ETheoryExamStatus)request.ETheoryExamStatus,
                PlaylistId = playlistId, PlaylistMediaId = request.PlaylistMediaId, ExamTemplateId = request.ExamTemplateId, ExamName = request.ExamName ?? Store.Str(record, "examName"),
                MaxMarks = (int?)request.MaxMarks ?? Store.Int(record, "examMaxMarks"), ExamDurationInSeconds = request.ExamDurationInSeconds, AttemptIndex = request.AttemptIndex, AttemptCount = request.AttemptCount,
                AttemptDate = DateTimeOffset.UtcNow, StartedAt = DateTimeOffset.UtcNow, UserName = me.UserName, UserDisplayName = me.FullName,
                PlaylistName = playlistId is { } p ? store.Course(p)?.Playlist.Name : null, TenantName = store.Data.Tenants.FirstOrDefault(t => t.Id == (request.TenantId ?? me.TenantId))?.Name,
                ExamQuestionPaperPath = Store.Str(record, "examQuestionPaperPath"),
            });
        }
        return Results.Text(new JsonObject { ["examAttemptId"] = id.ToString() }.ToJsonString(), "application/json");
    }
});

api.MapPost("api/ExamAttempt/UpdateExam", (HttpContext http, UpdateAttemptStatusDto request) =>
{
    lock (gate)
    {
        if (OwnAttempt(Me(http), request.Id) is not { } a) return Problem(404, "Attempt not found.");
        a.ExamAttemptJson = request.ExamAttemptJson;
        return Results.Text(new JsonObject { ["entityId"] = a.Id.ToString() }.ToJsonString(), "application/json");
    }
});

// Ends the attempt and marks the answers that UpdateExam's JSON holds.
api.MapPost("api/ExamAttempt/EndExam", async (HttpContext http, EndAttemptStatusDto request) =>
{
    TheoryExamAttemptDto? a;
    lock (gate) a = OwnAttempt(Me(http), request.Id);
    if (a is null) return Problem(404, "Attempt not found.");
    var answers = a.ExamAttemptJson is { } url ? await ReadS3<List<AttemptDataDto>>(url) : null;
    lock (gate)
    {
        (a.EndedAt, a.EAttemptStatus) = (DateTimeOffset.UtcNow, 4);
        Score(a, answers ?? []);
        return Results.Text(new JsonObject { ["entityId"] = a.Id.ToString() }.ToJsonString(), "application/json");
    }
});

api.MapGet("api/ExamAttempt/Get/{id:guid}", (HttpContext http, Guid id) =>
{
    lock (gate) return OwnAttempt(Me(http), id) is { } a ? Results.Ok(a) : Problem(404, "Attempt not found.");
});

// ExamType=1 lists theory attempts, any other value the objective ones still running: an ended one
// is a user exam attempt (api/UserExamAttempt).
api.MapGet("api/ExamAttempt/GetExamAttemptUserList", (HttpContext http, int? examType) =>
{
    lock (gate) return Page(store.Attempts.Where(a => a.UserId == Me(http).Id && (examType == 1 ? a.EExamType == 1 : a.EExamType != 1 && a.EndedAt is null)), http.Request);
});

api.MapPut("api/ExamAttempt/ExamAttemptUpdate", (HttpContext http, Dictionary<string, JsonElement> pairs) =>
{
    lock (gate)
    {
        if (!Guid.TryParse(Value(pairs, "Id"), out var id) || OwnAttempt(Me(http), id) is not { } a) return Problem(404, "Attempt not found.");
        Merge(a, pairs.Where(p => !string.Equals(p.Key, "UserId", StringComparison.OrdinalIgnoreCase)).ToDictionary());
        return Results.Ok(a);
    }
});

// From the student it submits the attempt and assigns the tenant's least-busy teacher; from the
// assigned teacher it records the checking (status, note, checked sheet, result JSON, end date).
// The teacher's Completed is the student's Checked with its result ready, marked as the result JSON says.
api.MapPost("api/ExamAttempt/ChangeStatus", async (HttpContext http, ChangeStatusRequest request) =>
{
    var me = Me(http);
    TheoryExamAttemptDto? a;
    lock (gate) a = request.ExamAttemptId is { } id ? OwnAttempt(me, id) : null;
    if (a is null) return Problem(404, "Attempt not found.");
    var result = a.UserId != me.Id && request.ExamAttemptJson is { } url ? await ReadS3<AttemptDto>(url) : null;
    lock (gate)
    {
        a.ETheoryExamStatus = (ETheoryExamStatus)request.ETheoryExamStatus;
        if (a.UserId == me.Id)
            a.TeacherId ??= store.Data.Users.Where(u => u.IsTeacher && u.TenantId == a.TenantId)
                .OrderBy(t => store.Attempts.Count(x => x.TeacherId == t.Id)).FirstOrDefault()?.Id;
        else
        {
            a.TeacherNote = request.TeacherNote ?? a.TeacherNote;
            a.TeacherSheet = request.TeacherSheet ?? a.TeacherSheet;
            a.ExamAttemptJson = request.ExamAttemptJson ?? a.ExamAttemptJson;
            a.EndedAt = request.EndDate ?? a.EndedAt;
            if (a.ETheoryExamStatus == ETheoryExamStatus.Completed)
                (a.ETheoryExamStatus, a.ResultStatus, a.EAttemptStatus, a.IsAcptBtnVisible, a.IsRejectBtnVisible) = (ETheoryExamStatus.Checked, "1", 4, false, false);
            if (result?.AttemptData is { } marked)
                Record(a, marked, marked.Where(x => x.IsEnabled).Sum(x => x.MarksObtained ?? 0));
        }
        return Results.Text(new JsonObject { ["entityId"] = a.Id.ToString() }.ToJsonString(), "application/json");
    }
});

api.MapGet("api/ExamAttempt/TeacherAssignedExams", (HttpContext http) => { lock (gate) return store.Attempts.Where(a => a.TeacherId == Me(http).Id).ToList(); });

api.MapPost("api/PublisherWiseExamAttempt/GetLast3MonthsPublisherWiseExamAttempt", (HttpContext http) =>
{
    lock (gate)
        return Page(store.Attempts.Where(a => a.TeacherId == Me(http).Id && a.TeacherSheet is not null && a.EndedAt > DateTimeOffset.UtcNow.AddMonths(-3)).Select((a, i) => new PublisherWiseExamAttempt
        {
            Id = i + 1, PlaylistId = a.PlaylistId, ExamAttemptId = a.Id, UserId = a.UserId ?? 0, ExamId = a.ExamId ?? Guid.Empty, EExamType = (short?)a.EExamType, TotalQuestion = a.TotalQuestion,
            EAttemptStatus = (short?)a.EAttemptStatus, MarksObtained = a.MarksObtained, Month = (short?)a.EndedAt?.Month, Year = a.EndedAt?.Year, TenantId = a.TenantId, TeacherSheet = a.TeacherSheet,
            StudentSheet = a.StudentSheet, EExamKind = (short?)a.EExamKind, ExamTemplateId = (short?)a.ExamTemplateId, ModelAnswerPaperPath = a.ModelAnswerPaperPath,
            ExamQuestionPaperPath = a.ExamQuestionPaperPath, ExamName = a.ExamName, PlaylistName = a.PlaylistName, TeacherId = a.TeacherId,
        }), http.Request);
});

api.MapGet("api/UserExamAttempt/UserExamAttemptCount", (HttpContext http, Guid examId) =>
{
    lock (gate) return new UserExamAttemptCountDto { UserExamAttemptCount = store.Attempts.Count(a => a.UserId == Me(http).Id && a.ExamId == examId && a.EndedAt is not null) };
});

api.MapPost("api/UserExamAttempt/UserExamAttemptByTenantList", (HttpContext http, UserExamAttemptSingleTenant request) =>
{
    lock (gate) return Page(store.Attempts.Where(a => a.UserId == Me(http).Id && a.EndedAt is not null && (request.TenantId is null || a.TenantId == request.TenantId)).Select(ToUserAttempt), http.Request);
});

api.MapPost("api/UserExamAttempt/UserExamAttemptList", (HttpContext http) =>
{
    lock (gate) return Page(store.Attempts.Where(a => a.UserId == Me(http).Id && a.EndedAt is not null).Select(ToUserAttempt), http.Request);
});

api.MapPost("api/UserExamAttempt/UserExamAttemptListWithAttemptId", (HttpContext http, Guid attemptId) =>
{
    lock (gate) return OwnAttempt(Me(http), attemptId) is { } a ? Results.Ok(ToUserAttempt(a)) : Problem(404, "Attempt not found.");
});

// ---- live sessions ----
IEnumerable<(Course Course, JsonObject Item)> LiveSessions(Func<Course, bool> which) =>
    store.Data.Courses.Where(which).SelectMany(c => c.LiveSessions.OfType<JsonObject>().Select(i => (c, i)));
(Course Course, JsonObject Item)? LiveSession(Guid id) =>
    LiveSessions(_ => true).Where(x => Store.Str(x.Item, "liveSessionId") == id.ToString()).Select(x => ((Course, JsonObject)?)x).FirstOrDefault();
LiveLog? CurrentLog(Guid liveSessionId) => store.LiveLogs.LastOrDefault(l => l.LiveSessionId == liveSessionId);
// The clients name a running log Active and a closed one Processed; older enum builds say Started/Ended.
static ETLiveStatus LiveStatus(string name, int fallback) => Enum.TryParse<ETLiveStatus>(name, out var v) ? v : (ETLiveStatus)fallback;

api.MapPost("api/PlaylistMedia/PlaylistUserLiveSessionListByTennat", (HttpContext http, TenantDto request) =>
{
    var me = Me(http);
    lock (gate)
        return Page(LiveSessions(c => c.Playlist.TenantId == request.TennatId && store.ActivationFor(me, c.Playlist.PlaylistId) is not null).Select(x => new LiveSessionInfo
        {
            PlaylistId = x.Course.Playlist.PlaylistId, LiveSessionId = Guid.Parse(Store.Str(x.Item, "liveSessionId")!), PlaylistName = x.Course.Playlist.Name,
            LiveSessionName = Store.Str(x.Item, "liveSessionName"), ReleaseDate = Store.Date(x.Item, "releaseDate"), ExpiryDate = Store.Date(x.Item, "expiryDate"),
        }), http.Request);
});

api.MapGet("api/PlaylistMedia/GetPlaylistMediaLiveSessions", (HttpContext http) =>
{
    var me = Me(http);
    lock (gate)
        return Page(LiveSessions(c => c.Playlist.UserId == me.Id).Select(x =>
        {
            var id = Guid.Parse(Store.Str(x.Item, "liveSessionId")!);
            return new TeacherLiveSessionInfo
            {
                PlaylistId = x.Course.Playlist.PlaylistId, LiveSessionId = id, PlaylistName = x.Course.Playlist.Name, LiveSessionName = Store.Str(x.Item, "liveSessionName"),
                ReleaseDate = Store.Date(x.Item, "releaseDate"), ExpiryDate = Store.Date(x.Item, "expiryDate"),
                LogStatus = CurrentLog(id) is { } log ? (log.Ended is null ? LiveStatus("Active", 0) : LiveStatus("Processed", 1)) : null,
                EStatus = (short)(CurrentLog(id) is { Ended: null } ? 0 : 2),
            };
        }), http.Request);
});

api.MapPost("api/LiveSession/StartLiveSession", (HttpContext http, LiveSessionRequest request) =>
{
    lock (gate)
    {
        if (LiveSession(request.LiveSessionId) is not var (course, _) || course.Playlist.UserId != Me(http).Id) return Problem(404, "Live session not found.");
        if (CurrentLog(request.LiveSessionId) is not { Ended: null })
            store.LiveLogs.Add(new(Guid.NewGuid(), request.LiveSessionId, course.Playlist.PlaylistId, DateTime.UtcNow));
        return Results.Ok();
    }
});

api.MapPost("api/LiveSession/EndLiveSession", (HttpContext http, LiveSessionRequest request) =>
{
    lock (gate)
    {
        if (LiveSession(request.LiveSessionId) is not var (course, _) || course.Playlist.UserId != Me(http).Id) return Problem(404, "Live session not found.");
        if (CurrentLog(request.LiveSessionId) is { Ended: null } log) log.Ended = DateTime.UtcNow;
        return Results.Ok();
    }
});

// statusId 0: running, 1: ended, 2: not started yet.
api.MapPost("api/LiveSession/LiveSessionStatus", (LiveSessionRequest request) =>
{
    lock (gate)
    {
        var log = CurrentLog(request.LiveSessionId);
        var (id, name) = log is null ? (2, "Scheduled") : log.Ended is null ? (0, "Started") : (1, "Ended");
        return new LiveSessionStatusResponse { statusId = id, statusName = name, livesessionlogId = log?.Id ?? Guid.Empty };
    }
});

api.MapGet("api/LiveSession/Get/{id:guid}", (HttpContext http, Guid id) =>
{
    lock (gate)
        return LiveSession(id) is var (course, _) && store.CanSee(course.Playlist, Me(http)) && store.Data.Meetings.FirstOrDefault(m => m.Id == id.ToString()) is { } meeting
            ? Results.Ok(meeting) : Problem(404, "Live session not found.");
});

api.MapPost("api/LiveSessionAttendance/InsertLiveSessionAttendance", (HttpContext http, LivesessionAttendanceRequest request) =>
{
    lock (gate)
    {
        if (CurrentLog(request.LiveSessionId) is not { Ended: null } log) return Problem(409, "The live session is not running.");
        var attendance = new Attendance(Guid.NewGuid(), request.LiveSessionId, log.Id, Me(http).Id, DateTime.UtcNow) { LastSeen = DateTime.UtcNow };
        store.Attendances.Add(attendance);
        return Results.Ok(new LivesessionAttendnceResponse { LiveSessionAttendanceId = attendance.Id });
    }
});

api.MapPut("api/LiveSessionAttendance/UpdateLiveSessionAttendance", (HttpContext http, UpdateLiveSessionAttendanceRequest request) =>
{
    lock (gate)
    {
        if (store.Attendances.FirstOrDefault(a => a.Id == request.LiveSessionAttendanceId && a.UserId == Me(http).Id) is not { } a) return Problem(404, "Attendance not found.");
        a.LastSeen = DateTime.UtcNow;
        return Results.Ok(new LivesessionAttendnceResponse { LiveSessionAttendanceId = a.Id });
    }
});

api.MapGet("api/LiveSessionLog/LiveSessionAttendanceList", (HttpContext http, Guid playlistId) =>
{
    var me = Me(http);
    lock (gate)
        return LiveSessions(c => c.Playlist.PlaylistId == playlistId).Select(x =>
        {
            var id = Guid.Parse(Store.Str(x.Item, "liveSessionId")!);
            var date = Store.Date(x.Item, "releaseDate");
            return new LiveSessionStatus
            {
                LiveSessionId = id, LiveSessionName = Store.Str(x.Item, "liveSessionName"), Date = date,
                Status = store.Attendances.Any(a => a.LiveSessionId == id && a.UserId == me.Id) ? "Attended" : date > DateTime.UtcNow || CurrentLog(id) is { Ended: null } ? "Upcoming" : "Missed",
            };
        }).ToList();
});

// ---- push notifications ----
api.MapGet("api/PushNotifications/GetPushNotificationsByTenant", (HttpContext http) => { lock (gate) return store.Pushes.Where(p => p.TenantId == Me(http).TenantId).ToList(); });

api.MapPost("api/PushNotifications/Create", (HttpContext http, PushNotificationsDto dto) =>
{
    var me = Me(http);
    lock (gate)
    {
        if (store.Course(dto.PlaylistId)?.Playlist is not { } p || p.UserId != me.Id) return Problem(403, "Only the playlist's owner can notify its users.");
        (dto.Id, dto.TenantId, dto.TenantName, dto.PlaylistName, dto.InsertDate) = (store.Pushes.Count + 1, p.TenantId, p.TenantName!, p.Name, DateTime.UtcNow);
        store.Pushes.Add(dto);
        return Results.Ok(dto);
    }
});

// ---- analytics and usage ----
api.MapPost("api/AnalyticsLog/InsertBulkAnalyticsLog", (HttpContext http, List<AnalyticsLog> logs) =>
{
    var me = Me(http);
    lock (gate)
    {
        foreach (var log in logs)
        {
            (log.UserId, log.InsertUserId, log.InsertDate, log.LastSyncedAt, log.IsLocal) = (me.Id, me.Id, DateTimeOffset.UtcNow, DateTimeOffset.UtcNow, false);
            store.AnalyticsLogs.RemoveAll(l => l.Id == log.Id);
            store.AnalyticsLogs.Add(log);
        }
        return Results.Text($"{logs.Count} analytics logs saved.");
    }
});

api.MapGet("api/AnalyticsLog/GetAnalyticsLogs", (HttpContext http) => { lock (gate) return Page(store.AnalyticsLogs.Where(l => l.UserId == Me(http).Id), http.Request); });

// The playlist report groups the rows by the kinds it names: PDFFile, HTMLFile, LiveSession and Video.
static EMediaType? ReportType(EMediaType? type) => type switch
{
    EMediaType.PDF => EMediaType.PDFFile,
    EMediaType.HTML or EMediaType.LINK => EMediaType.HTMLFile,
    EMediaType.MEETING or EMediaType.Conference => EMediaType.LiveSession,
    _ => type,
};

api.MapPost("api/Analytics/AnalyticsList", (HttpContext http) =>
{
    var me = Me(http);
    lock (gate)
        return new AnalyticsList
        {
            Data = store.AnalyticsLogs.Where(l => l.UserId == me.Id).GroupBy(l => (l.PlaylistId, l.ContentId)).Select((g, i) => new Analytics
            {
                Id = i + 1, UserId = me.Id, PlaylistId = g.Key.PlaylistId, ContentId = g.Key.ContentId, Opens = g.Sum(l => l.Opens ?? 0), TimeSpentInSeconds = g.Sum(l => l.TimeSpentInSeconds ?? 0),
                ActivationId = g.Last().ActivationId, TenantId = g.Last().TenantId, CollectionId = g.Last().CollectionId, ContentName = g.Last().ContentName,
                PlaylistName = g.Last().PlaylistName, LastSyncDate = g.Max(l => l.LastSyncedAt)?.UtcDateTime, UserDisplayName = me.FullName, UserEmail = me.Email,
                ContentType = g.Key.ContentId is { } c && store.Content(c) is var (_, item) ? ReportType((EMediaType?)Store.Int(item, "contentEMediaType")) : g.Last().ContentType,
            }).ToList(),
        };
});

api.MapPost("api/UserWiseDailyPlaylistUsage/UserWisePlaylistUsageList", (HttpContext http) =>
{
    var me = Me(http);
    lock (gate)
        return Page(store.AnalyticsLogs.Where(l => l.UserId == me.Id && l.StartAt is not null).GroupBy(l => (l.PlaylistId, l.StartAt!.Value.UtcDateTime.Date)).Select((g, i) => new UserWiseDailyPlaylistUsageDto
        {
            Id = i + 1, UserId = me.Id, PlaylistId = g.Key.PlaylistId, UsageDate = g.Key.Date, UsageDay = (short)g.Key.Date.DayOfWeek, Opens = g.Sum(l => l.Opens ?? 0),
            WatchTime = g.Sum(l => l.TimeSpentInSeconds ?? 0), TenantId = g.Last().TenantId, ActivationId = g.Last().ActivationId, PlaylistName = g.Last().PlaylistName, UserDisplayName = me.FullName, UserEmail = me.Email,
        }), http.Request);
});

app.Run();

public partial class Program;
