/*
 * Maps the client's offline store of exams, questions, attempts, playlists, serial-key
 * activations, analytics and usage records onto Entity Framework Core. The database provider and
 * connection come from the options passed in, not from this class. Conventions store every
 * DateTimeOffset property as a binary number. Model building then sets keys for types that lack a
 * conventional Id, including composite keys and database-generated local ids. It also flattens
 * string arrays into comma-joined text and wires the serial-key activation graph with cascading
 * deletes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using static Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;

using Welsatro.Shared.Dtos.Identity;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;


namespace Welsatro.Client.Core.Data;

/// <summary>
/// The options decide the provider and connection, so the same model can be pointed at any store
/// the caller configures.
/// </summary>
public class OfflineDbContext(DbContextOptions<OfflineDbContext> options) : DbContext(options)
{
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        
        // DateTimeOffsetToBinaryConverter writes each value as a single long that carries both the
        // instant and its offset, so the offset survives a round trip.
        configurationBuilder.Properties<DateTimeOffset>()
            .HaveConversion<DateTimeOffsetToBinaryConverter>();
        // The non-nullable convention does not match DateTimeOffset? properties, so they need
        // their own registration. Null values stay null in the column.
        configurationBuilder.Properties<DateTimeOffset?>()
            .HaveConversion<DateTimeOffsetToBinaryConverter>();
    }
  
    /// <summary>
    /// The null! initialisers only silence nullable warnings, because the DbContext base
    /// constructor assigns these DbSet properties.
    /// </summary>
    public virtual DbSet<ExamDto> Exams { get; set; } = null!;
    public virtual DbSet<ExamSectionDto> ExamSections { get; set; } = null!;
    public virtual DbSet<QuestionCommonDataDto> QuestionCommonData { get; set; } = null!;
    public virtual DbSet<QuestionDto> Questions { get; set; } = null!;
    public virtual DbSet<QuestionOptionDto> QuestionOptions { get; set; } = null!;
    public virtual DbSet<ExamSetDto> ExamSets { get; set; } = null!;
    public virtual DbSet<AttemptDto> Attempts { get; set; } = null!;
    public virtual DbSet<AttemptDataDto> AttemptsData { get; set; } = null!;
    public virtual DbSet<UserDto> Users { get; set; } = null!;
    public virtual DbSet<PlaylistDto> Playlists { get; set; } = null!;
    public virtual DbSet<ActivationAddonDto> ActivationAddons { get; set; } = null!;
    public virtual DbSet<PlayCollectionDto> PlayCollections { get; set; } = null!;
    public virtual DbSet<PlayContentDto> PlayContents { get; set; } = null!;
    public virtual DbSet<PlayExamDto> PlayExams { get; set; } = null!;
    public virtual DbSet<PlayLiveSessionDto> PlayLiveSessions { get; set; } = null!;
    public virtual DbSet<LiveSessionInfo> LiveSessionInfos { get; set; } = null!;
    public virtual DbSet<AnalyticsLog> AnalyticsLogs { get; set; } = null!;
    public virtual DbSet<Analytics> Analytics { get; set; } = null!;
    public virtual DbSet<ActivationDetail> Activations { get; set; } = null!;
    public virtual DbSet<Activation> Activation { get; set; } = null!;
    public virtual DbSet<SerialkeyMedium> SerialkeyMedia { get; set; } = null!;
    public virtual DbSet<SerialkeyPlaylist> SerialkeyPlaylists { get; set; } = null!;
    public virtual DbSet<DailyUsage> DailyUsageData { get; set; } = null!;
    public virtual DbSet<TheoryExam> TheoryExams { get; set; } = null!;
    public virtual DbSet<TheoryExamAttemptDto> TheoryExamsAttempts { get; set; } = null!;
    public virtual DbSet<UserWiseDailyPlaylistUsageDto> UserWiseDailyPlaylistUsages { get; set; } = null!;
    public virtual DbSet<OfflineExamPerformance> OfflineExamPerformance { get; set; } = null!;
    public virtual DbSet<OfflineLiveSessionAttendance> OfflineLiveSessionAttendance { get; set; } = null!;
    public virtual DbSet<PublisherWiseExamAttempt> PublisherWiseExamAttempts { get; set; } = null!;
    public virtual DbSet<UserExamAttemptDto> UserExamAttempts { get; set; } = null!;

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // The same Id can occur under different exams, so Id alone cannot be the key. Tracking two
        // rows with the same Id and ExamId pair throws.
        modelBuilder.Entity<QuestionCommonDataDto>().HasKey(e => new { e.Id, e.ExamId });
        modelBuilder.Entity<QuestionOptionDto>().HasKey(e => new { e.Id, e.ExamId });

        var stringArraySplit = new ValueConverter<string[], string>(
                        v => string.Join(',', v),
                        v => v.Split(',', StringSplitOptions.RemoveEmptyEntries));

        // Arrays are compared by reference by default, so changing an element in place would go
        // unnoticed and not be saved. This comparer compares elements in order, builds the hash
        // from each element's hash in order, and snapshots with ToArray so later edits to the
        // original array show up as changes.
        var valueComparer = new Microsoft.EntityFrameworkCore.ChangeTracking.ValueComparer<string[]>
            ((c1, c2) => c1!.SequenceEqual(c2!),
           c => c.Aggregate(0, (a, v) =>
                HashCode.Combine(a, v.GetHashCode())),
           c => c.ToArray());

        // The array is stored as comma-joined text, so ["A","C"] becomes "A,C". A null array is
        // written as "" and reads back as an empty array, not null. Empty elements are dropped on
        // read, so ["A","","B"] → "A,,B" → ["A","B"]. An element containing a comma comes back as
        // two elements.
        modelBuilder.Entity<QuestionDto>()
            .Property(q => q.CorrectOptions)
            .HasConversion(
                values => string.Join(",", values ?? Array.Empty<string>()),
                values => values.Split(",", StringSplitOptions.RemoveEmptyEntries)
            )
            .Metadata.SetValueComparer(valueComparer);

        // These types name their keys in ways the Id convention does not pick up, so each key is
        // named explicitly.
        modelBuilder.Entity<ExamSetDto>().HasKey(e => e.ExamSetId);

        modelBuilder.Entity<AttemptDto>().HasKey(e => e.AttemptId);
        modelBuilder.Entity<AttemptDataDto>().HasKey(e => e.AttemptDataId);
        // SelectedOptions, SelectedOptionIndex and RightAnswer get the same comma-joined
        // conversion as CorrectOptions. All of them share the one comparer instance.
        modelBuilder.Entity<AttemptDataDto>().Property(a => a.SelectedOptions)
                        .HasConversion(
                            values => string.Join(",", values ?? Array.Empty<string>()),
                            values => values.Split(",", StringSplitOptions.RemoveEmptyEntries)
                        )
                        .Metadata.SetValueComparer(valueComparer);

        modelBuilder.Entity<AttemptDataDto>().Property(a => a.SelectedOptionIndex)
                        .HasConversion(
                            values => string.Join(",", values ?? Array.Empty<string>()),
                            values => values.Split(",", StringSplitOptions.RemoveEmptyEntries)
                        )
                        .Metadata.SetValueComparer(valueComparer);

        modelBuilder.Entity<AttemptDataDto>().Property(a => a.RightAnswer)
                        .HasConversion(
                            values => string.Join(",", values ?? Array.Empty<string>()),
                            values => values.Split(",", StringSplitOptions.RemoveEmptyEntries)
                        )
                        .Metadata.SetValueComparer(valueComparer);

        // LocalId is assigned by the database on insert, so a new entity leaves it at its default
        // value and the key is filled in after SaveChanges.
        modelBuilder.Entity<PlaylistDto>().HasKey(e => e.LocalId);
        modelBuilder.Entity<PlaylistDto>().Property(e => e.LocalId).ValueGeneratedOnAdd();
        // An addon row is unique per Id and PlaylistId, so the same addon can be stored once for
        // each playlist.
        modelBuilder.Entity<ActivationAddonDto>().HasKey(e => new { e.Id, e.PlaylistId });

        modelBuilder.Entity<PlayCollectionDto>().HasKey(e => e.LocalId);
        modelBuilder.Entity<PlayCollectionDto>().Property(e => e.LocalId).ValueGeneratedOnAdd();

        modelBuilder.Entity<PlayContentDto>().HasKey(e => e.LocalId);
        modelBuilder.Entity<PlayContentDto>().Property(e => e.LocalId).ValueGeneratedOnAdd();


        modelBuilder.Entity<PlayExamDto>().HasKey(e => e.LocalId);
        modelBuilder.Entity<PlayExamDto>().Property(e => e.LocalId).ValueGeneratedOnAdd();

        modelBuilder.Entity<PlayLiveSessionDto>().HasKey(e => e.LocalId);
        modelBuilder.Entity<PlayLiveSessionDto>().Property(e => e.LocalId).ValueGeneratedOnAdd();

        modelBuilder.Entity<LiveSessionInfo>().HasKey(e => e.LocalId);
        modelBuilder.Entity<LiveSessionInfo>().Property(e => e.LocalId).ValueGeneratedOnAdd();

        modelBuilder.Entity<AnalyticsLog>().HasKey(e => e.Id);


        // An analytics row is identified by content, id and user together. PlaylistId is optional,
        // so rows without a playlist are allowed.
        modelBuilder.Entity<Analytics>(entity =>
        {
            entity.HasKey(e => new { e.ContentId, e.Id, e.UserId });
            entity.Property(e => e.PlaylistId)
                  .IsRequired(false);
            entity.Property(e => e.ContentId)
                   .IsRequired(true);
            entity.Property(e => e.UserId)
                  .IsRequired(true);
        });


        // SerialKey is the principal key here. Both child collections point back through a
        // SerialKey column without a navigation on the child side, and deleting an
        // ActivationDetail deletes its playlists and media.
        modelBuilder.Entity<ActivationDetail>(entity =>
        {
            entity.HasKey(e => e.SerialKey);
            entity.HasMany(e => e.SerialkeyPlaylist)
                .WithOne() // no nav property on other side
                .HasForeignKey(e => e.SerialKey)
                .OnDelete(DeleteBehavior.Cascade);

            entity.HasMany(e => e.SerialkeyMedia)
               .WithOne() // no nav property on other side
               .HasForeignKey(e => e.SerialKey)
               .OnDelete(DeleteBehavior.Cascade);

            // This is one-to-one: Activation is the dependent, and its SerialKeyName holds the
            // owning detail's SerialKey. Deleting the detail deletes the Activation too.
            entity.HasOne(e => e.Activation!)
                   .WithOne()
                   .HasForeignKey<Activation>(e => e.SerialKeyName)
                   .OnDelete(DeleteBehavior.Cascade);
        });

        modelBuilder.Entity<Activation>(entity =>
        {
            // Activation keeps its own Id as key, separate from the SerialKeyName foreign key.
            entity.HasKey(e => e.Id);

        });

        modelBuilder.Entity<SerialkeyMedium>(entity =>
        {
            // Keying on Id plus SerialKey lets the same medium appear under several serial keys.
            entity.HasKey(e => new { e.Id, e.SerialKey });

        });

        // A playlist can be linked to a given serial key only once.
        modelBuilder.Entity<SerialkeyPlaylist>()
                        .HasKey(sp => new { sp.PlaylistId, sp.SerialKey });

        // UsageId is generated on insert, the same way as the LocalId keys above.
        modelBuilder.Entity<DailyUsage>().HasKey(e => e.UsageId);
        modelBuilder.Entity<DailyUsage>().Property(e => e.UsageId).ValueGeneratedOnAdd();

        // The same theory exam Id may be stored once per playlist.
        modelBuilder.Entity<TheoryExam>().HasKey(e => new { e.Id, e.PlaylistId });

        // Each user exam attempt is identified by its GUID, not by a numeric id.
        modelBuilder.Entity<UserExamAttemptDto>()
            .HasKey(e => e.AttemptGuid); 
        // The base implementation runs last, after all the custom configuration above.
        base.OnModelCreating(modelBuilder);
    }
}
