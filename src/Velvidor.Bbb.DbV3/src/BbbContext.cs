/*
 * Exposes the meeting data model as an Entity Framework Core context. Each DbSet property below
 * gives query and change-tracking access to one entity type, and EF Core also uses these
 * properties to discover the entity types. Table, key and relationship mapping is not declared
 * here but is built in OnModelCreating by BbbContextBuilder.BbbModels. The context is also exposed
 * through IBbbContext, so callers can depend on the interface rather than on the concrete class.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

/// <summary>
/// The primary constructor only forwards the lazy service provider to the base class; the context
/// keeps no state of its own beyond its DbSet properties.
/// </summary>
public class BbbContext(DependencyInjection.ILazyServiceProvider serviceProvider) : VelvidorDbContextBase<BbbContext>(serviceProvider), IBbbContext
{
    /// <summary>
    /// The DbSet properties are virtual, so a derived context or test double can replace any set;
    /// each property name matches its entity type name.
    /// </summary>
    public virtual DbSet<BreakoutRoom> BreakoutRoom { get; set; }

    public virtual DbSet<BreakoutRoomUser> BreakoutRoomUser { get; set; }

    public virtual DbSet<Caption> Caption { get; set; }

    public virtual DbSet<CaptionLocale> CaptionLocale { get; set; }

    public virtual DbSet<Chat> Chat { get; set; }

    public virtual DbSet<ChatMessage> ChatMessage { get; set; }

    public virtual DbSet<ChatMessageHistory> ChatMessageHistory { get; set; }

    public virtual DbSet<ChatMessageReaction> ChatMessageReaction { get; set; }

    public virtual DbSet<ChatUser> ChatUser { get; set; }

    public virtual DbSet<ExternalVideo> ExternalVideo { get; set; }

    public virtual DbSet<Layout> Layout { get; set; }

    public virtual DbSet<Meeting> Meeting { get; set; }

    public virtual DbSet<MeetingBreakout> MeetingBreakout { get; set; }

    public virtual DbSet<MeetingClientSettings> MeetingClientSettings { get; set; }

    public virtual DbSet<MeetingGroup> MeetingGroup { get; set; }

    public virtual DbSet<MeetingLockSettings> MeetingLockSettings { get; set; }

    public virtual DbSet<MeetingMetadata> MeetingMetadata { get; set; }

    public virtual DbSet<MeetingRecording> MeetingRecording { get; set; }

    public virtual DbSet<MeetingRecordingPolicies> MeetingRecordingPolicies { get; set; }

    public virtual DbSet<MeetingUsersPolicies> MeetingUsersPolicies { get; set; }

    public virtual DbSet<MeetingVoice> MeetingVoice { get; set; }

    public virtual DbSet<MeetingWelcome> MeetingWelcome { get; set; }

    public virtual DbSet<Notification> Notification { get; set; }

    public virtual DbSet<Plugin> Plugin { get; set; }

    public virtual DbSet<PluginDataChannelEntry> PluginDataChannelEntry { get; set; }

    public virtual DbSet<Poll> Poll { get; set; }

    public virtual DbSet<PollOption> PollOption { get; set; }

    public virtual DbSet<PollResponse> PollResponse { get; set; }

    public virtual DbSet<PresAnnotation> PresAnnotation { get; set; }

    public virtual DbSet<PresAnnotationHistory> PresAnnotationHistory { get; set; }

    public virtual DbSet<PresPage> PresPage { get; set; }

    public virtual DbSet<PresPageCursor> PresPageCursor { get; set; }

    public virtual DbSet<PresPageWriters> PresPageWriters { get; set; }

    public virtual DbSet<PresPresentation> PresPresentation { get; set; }

    public virtual DbSet<Screenshare> Screenshare { get; set; }

    public virtual DbSet<SharedNotes> SharedNotes { get; set; }

    public virtual DbSet<SharedNotesRev> SharedNotesRev { get; set; }

    public virtual DbSet<SharedNotesSession> SharedNotesSession { get; set; }

    public virtual DbSet<Timer> Timer { get; set; }

    public virtual DbSet<User> User { get; set; }

    public virtual DbSet<UserBreakoutRoom> UserBreakoutRoom { get; set; }

    public virtual DbSet<UserCamera> UserCamera { get; set; }

    public virtual DbSet<UserClientSettings> UserClientSettings { get; set; }

    public virtual DbSet<UserConnectionStatus> UserConnectionStatus { get; set; }

    public virtual DbSet<UserConnectionStatusMetrics> UserConnectionStatusMetrics { get; set; }

    public virtual DbSet<UserGraphqlConnection> UserGraphqlConnection { get; set; }

    public virtual DbSet<UserLivekit> UserLivekit { get; set; }

    public virtual DbSet<UserLockSettings> UserLockSettings { get; set; }

    public virtual DbSet<UserMetadata> UserMetadata { get; set; }

    public virtual DbSet<UserReaction> UserReaction { get; set; }

    public virtual DbSet<UserSessionToken> UserSessionToken { get; set; }

    public virtual DbSet<UserTranscriptionError> UserTranscriptionError { get; set; }

    public virtual DbSet<UserVoice> UserVoice { get; set; }

    /// <summary>
    /// Record and ServerMetric live in the same context as the meeting entities, so changes to them
    /// are saved by the same SaveChanges call on an instance.
    /// </summary>
    public virtual DbSet<Record> Record { get; set; }

    public virtual DbSet<ServerMetric> ServerMetric { get; set; }

    /// <summary>
    /// EF Core calls this when it builds the model for this context type, and that model is cached
    /// and reused by later instances.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // All model configuration is delegated to the static builder, and the base OnModelCreating
        // is not called, so only what BbbModels sets up, plus EF conventions, shapes the model.
        BbbContextBuilder.BbbModels(modelBuilder);
    }
}
