// Stand-in backend: the server's in-memory store, filled at start from the JSON file named on the
// command line (--data), and the seed step that puts the exam packages into S3 (s3rver).
using System.Text.Json;
using System.Text.Json.Nodes;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Identity;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.SerialKeyActivation;

namespace Welsatro.Server;

public class Tenant { public Guid Id { get; set; } public string Name { get; set; } = ""; }

public class UserRec : UserDto { public Guid TenantId { get; set; } public bool IsTeacher { get; set; } }

/// <summary>A playlist with its documents; the items are kept as the JSON the clients read.</summary>
public class Course
{
    public PlaylistDto Playlist { get; set; } = new();
    public JsonArray Collections { get; set; } = [];
    public JsonArray Contents { get; set; } = [];
    public JsonArray Exams { get; set; } = [];
    public JsonArray LiveSessions { get; set; } = [];
}

public class SerialKey
{
    public int Id { get; set; }
    public string Key { get; set; } = "";
    public Guid TenantId { get; set; }
    public List<Guid> PlaylistIds { get; set; } = [];
    public int ValidityInDays { get; set; }
    public DateTime? DateOfExpiry { get; set; }
    public bool Disabled { get; set; }
    public int? DeviceLockingType { get; set; }
    public int? WithinDeviceCount { get; set; }
    public bool? AllowedSecondScreen { get; set; }
    public int? ViewsPerContent { get; set; }
    public float? WatchTime { get; set; }
    public List<ActivationAddonDto> Addons { get; set; } = [];
}

public class ExamPackage { public Guid ExamId { get; set; } public Dictionary<string, JsonNode> Files { get; set; } = []; }
public class ExamTemplate { public string TemplateId { get; set; } = ""; public Guid ExamId { get; set; } public int? EExamType { get; set; } }

public class SeedData
{
    public List<Tenant> Tenants { get; set; } = [];
    public List<UserRec> Users { get; set; } = [];
    public List<Course> Courses { get; set; } = [];
    public List<SerialKey> SerialKeys { get; set; } = [];
    public List<LiveSessionParameter> Meetings { get; set; } = [];
    public List<ExamPackage> ExamPackages { get; set; } = [];
    public List<ExamTemplate> ExamTemplates { get; set; } = [];
    public List<CommentListEntity> Comments { get; set; } = [];
    public List<TheoryExamAttemptDto> Attempts { get; set; } = [];
    /// <summary>Files of the files folder put into S3 at start, by "bucket/key".</summary>
    public Dictionary<string, string> S3Files { get; set; } = [];
}

public record Session(Guid Id, int UserId, string? DeviceInfo)
{
    public string RefreshToken { get; set; } = "";
    public (Guid PlaylistId, DateTime Since)? Lock { get; set; }
}
public record ActivationRec(Activation Activation, SerialKey Key);
public record LiveLog(Guid Id, Guid LiveSessionId, Guid PlaylistId, DateTime Started) { public DateTime? Ended { get; set; } }
public record Attendance(Guid Id, Guid LiveSessionId, Guid LogId, int UserId, DateTime Start) { public DateTime LastSeen { get; set; } }

public class Store
{
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    public SeedData Data { get; private set; } = new();
    public List<Session> Sessions { get; } = [];
    public List<ActivationRec> Activations { get; } = [];
    public List<ActivationLogDto> ActivationLogs { get; } = [];
    public List<WithinDevice> Devices { get; } = [];
    public List<TheoryExamAttemptDto> Attempts { get; } = [];
    /// <summary>Each ended attempt's answers as marked.</summary>
    public Dictionary<Guid, List<AttemptDataDto>> Answers { get; } = [];
    public List<LiveLog> LiveLogs { get; } = [];
    public List<Attendance> Attendances { get; } = [];
    public List<PushNotificationsDto> Pushes { get; } = [];
    public Dictionary<(string ContentId, int UserId), int> Reactions { get; } = [];
    public List<AnalyticsLog> AnalyticsLogs { get; } = [];

    /// <summary>Reads the data file; "{server}" and "{s3}" in it stand for this server's and S3's addresses.</summary>
    public static Store Load(string path, string serverUrl, string s3Url)
    {
        var text = File.ReadAllText(path).Replace("{server}", serverUrl.TrimEnd('/')).Replace("{s3}", s3Url.TrimEnd('/'));
        var store = new Store { Data = JsonSerializer.Deserialize<SeedData>(text, Json)! };
        store.Attempts.AddRange(store.Data.Attempts);
        foreach (var course in store.Data.Courses)
        {
            var p = course.Playlist;
            p.Name ??= p.PlaylistName;
            p.TenantName ??= store.Data.Tenants.FirstOrDefault(t => t.Id == p.TenantId)?.Name;
            p.TotalContentCount = course.Contents.Count + course.Exams.Count + course.LiveSessions.Count;
            foreach (var (kind, items) in course.Documents())
            {
                foreach (var item in items.OfType<JsonObject>())
                {
                    item["playlistId"] ??= p.PlaylistId.ToString();
                    item["tenantId"] ??= p.TenantId.ToString();
                    item["playlistName"] ??= p.Name;
                    item["tenantName"] ??= p.TenantName;
                }
                var path2 = $"{serverUrl.TrimEnd('/')}/playlists/{p.PlaylistId}/{kind}.json";
                switch (kind)
                {
                    case "collections": p.CollectionJsonPath = path2; break;
                    case "contents": p.ContentJsonPath = path2; break;
                    case "exams": p.ExamJsonPath = path2; break;
                    default: p.LiveSessionJsonPath = path2; break;
                }
            }
        }
        return store;
    }

    public UserRec? User(int id) => Data.Users.FirstOrDefault(u => u.Id == id);

    public Course? Course(Guid playlistId) => Data.Courses.FirstOrDefault(c => c.Playlist.PlaylistId == playlistId);

    /// <summary>The user's activations that have not expired.</summary>
    public IEnumerable<ActivationRec> ActiveActivations(UserRec user, Guid? tenantId = null) =>
        Activations.Where(a => a.Activation.UserId == user.Id && a.Activation.ExpiryDate > DateTime.UtcNow
            && (tenantId is null || a.Key.TenantId == tenantId));

    public ActivationRec? ActivationFor(UserRec user, Guid playlistId) =>
        ActiveActivations(user).FirstOrDefault(a => a.Key.PlaylistIds.Contains(playlistId));

    public bool CanSee(PlaylistDto playlist, UserRec? user) =>
        playlist.EVisibility == Welsatro.Shared.Enums.EVisibility.Public
        || (user is not null && (playlist.UserId == user.Id || ActivationFor(user, playlist.PlaylistId) is not null));

    /// <summary>The playlist as the given user sees it: with their activation, addons and consumption.</summary>
    public PlaylistDto ForUser(PlaylistDto playlist, UserRec? user)
    {
        var p = JsonSerializer.Deserialize<PlaylistDto>(JsonSerializer.SerializeToUtf8Bytes(playlist, Json), Json)!;
        if (user is null || ActivationFor(user, p.PlaylistId) is not { } a) return p;
        p.ActivationId = a.Activation.Id;
        p.SerialkeyId = a.Key.Id;
        p.SerialKeyName = a.Key.Key;
        p.ExpiryDate = a.Activation.ExpiryDate;
        p.SerialKeyWithinDeviceCount = a.Key.WithinDeviceCount;
        p.SerialKeyEDeviceLockingType = a.Key.DeviceLockingType;
        p.ActivationAddons = a.Key.Addons.Where(x => x.PlaylistId == p.PlaylistId).ToList();
        var logs = AnalyticsLogs.Where(l => l.UserId == user.Id && l.PlaylistId == p.PlaylistId).ToList();
        p.ViewsConsumed = logs.Sum(l => l.Opens ?? 0);
        p.ConsumeWatchTime = logs.Sum(l => l.TimeSpentInSeconds ?? 0);
        return p;
    }

    /// <summary>Finds a content item and its course by the item's content id.</summary>
    public (Course Course, JsonObject Item)? Content(Guid contentId) =>
        Data.Courses.SelectMany(c => c.Contents.OfType<JsonObject>().Select(i => (c, i)))
            .Where(x => Str(x.i, "contentId") == contentId.ToString())
            .Select(x => ((Course, JsonObject)?)(x.c, x.i)).FirstOrDefault();

    /// <summary>Finds an exam item of a course's exams document and its course by the exam id.</summary>
    public (Course Course, JsonObject Item)? Exam(Guid? examId) =>
        Data.Courses.SelectMany(c => c.Exams.OfType<JsonObject>().Select(i => (c, i)))
            .Where(x => Str(x.i, "examId") == examId?.ToString())
            .Select(x => ((Course, JsonObject)?)(x.c, x.i)).FirstOrDefault();

    public static string? Str(JsonObject item, string name) =>
        item.FirstOrDefault(kv => string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();

    public static int? Int(JsonObject item, string name) => int.TryParse(Str(item, name), out var v) ? v : null;

    public static DateTime? Date(JsonObject item, string name) =>
        DateTimeOffset.TryParse(Str(item, name), out var d) ? d.UtcDateTime : null;

    public static AmazonS3Client S3Client(IConfiguration s3) => new(new BasicAWSCredentials(s3["AccessKey"], s3["SecretKey"]), new AmazonS3Config
    {
        ServiceURL = s3["ServiceUrl"],
        ForcePathStyle = true,
        AuthenticationRegion = "us-east-1",
        RequestChecksumCalculation = RequestChecksumCalculation.WHEN_REQUIRED,
        ResponseChecksumValidation = ResponseChecksumValidation.WHEN_REQUIRED,
        Timeout = TimeSpan.FromSeconds(5),
        MaxErrorRetry = 0,
    });

    /// <summary>
    /// The seed step for S3: creates the buckets from settings, puts each exam package's files
    /// under exam_{id}/ in the exam bucket and the listed files of the files folder where they are
    /// named. Retries for a while when s3rver is not up yet.
    /// </summary>
    public async Task SeedS3Async(IConfiguration s3, string filesFolder, ILogger log)
    {
        var client = S3Client(s3);
        for (var attempt = 1; ; attempt++)
        {
            try
            {
                var existing = (await client.ListBucketsAsync()).Buckets?.Select(b => b.BucketName).ToHashSet() ?? [];
                foreach (var bucket in s3.GetSection("Buckets").Get<string[]>() ?? [])
                    if (!existing.Contains(bucket))
                        await client.PutBucketAsync(bucket);
                foreach (var package in Data.ExamPackages)
                    foreach (var (name, content) in package.Files)
                        await client.PutObjectAsync(new PutObjectRequest
                        {
                            BucketName = s3["ExamBucket"],
                            Key = $"exam_{package.ExamId}/{name}",
                            ContentBody = content.ToJsonString(),
                            ContentType = "application/json",
                            UseChunkEncoding = false,
                        });
                foreach (var (address, file) in Data.S3Files)
                    await client.PutObjectAsync(new PutObjectRequest
                    {
                        BucketName = address.Split('/', 2)[0],
                        Key = address.Split('/', 2)[1],
                        FilePath = Path.Combine(filesFolder, file),
                        UseChunkEncoding = false,
                    });
                log.LogInformation("S3 seeded: {Count} exam packages in {Bucket}", Data.ExamPackages.Count, s3["ExamBucket"]);
                return;
            }
            catch (Exception ex) when (ex is AmazonServiceException or HttpRequestException or TaskCanceledException && attempt < 10)
            {
                log.LogWarning("S3 at {Url} not reachable yet ({Message}); retrying", s3["ServiceUrl"], ex.Message);
                await Task.Delay(3000);
            }
            catch (Exception ex)
            {
                log.LogWarning("S3 seed skipped: {Message}", ex.Message);
                return;
            }
        }
    }
}

public static class CourseExtensions
{
    public static IEnumerable<(string Kind, JsonArray Items)> Documents(this Course c) =>
        [("collections", c.Collections), ("contents", c.Contents), ("exams", c.Exams), ("liveSessions", c.LiveSessions)];
}
