/*
 * Declares one abstraction over Entity Framework Core entity sets for meeting state: users, chat,
 * captions, polls, presentation pages and annotations, breakout rooms, shared notes, media and
 * connection status, plus two further sets. Callers query and change rows through the DbSet
 * properties and reach connection-level work through the Database facade, so code written against
 * the interface needs no reference to the concrete context type.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.ComponentModel.DataAnnotations;
using Velvidor.Data;
using Velvidor.Ef;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using AutoMapper;
using Microsoft.Extensions.Logging;

namespace Velvidor.Bbb
{
    public interface IBbbContext
    {
        /// <summary>
        /// Every set has a public setter; when the implementing type is a DbContext, EF Core
        /// assigns such properties itself at construction, so implementers need not create the sets
        /// by hand. Property names are singular and match their entity types, so a query reads as
        /// context.BreakoutRoom.Where(...), and it is not sent to the database until it is
        /// enumerated.
        /// </summary>
        public DbSet<BreakoutRoom> BreakoutRoom { get; set; }
        public DbSet<BreakoutRoomUser> BreakoutRoomUser { get; set; }
        public DbSet<Caption> Caption { get; set; }
        public DbSet<CaptionLocale> CaptionLocale { get; set; }
        public DbSet<Chat> Chat { get; set; }
        public DbSet<ChatMessage> ChatMessage { get; set; }
        public DbSet<ChatMessageHistory> ChatMessageHistory { get; set; }
        public DbSet<ChatMessageReaction> ChatMessageReaction { get; set; }
        public DbSet<ChatUser> ChatUser { get; set; }
        public DbSet<ExternalVideo> ExternalVideo { get; set; }
        public DbSet<Layout> Layout { get; set; }
        public DbSet<Meeting> Meeting { get; set; }
        public DbSet<MeetingBreakout> MeetingBreakout { get; set; }
        public DbSet<MeetingClientSettings> MeetingClientSettings { get; set; }
        public DbSet<MeetingGroup> MeetingGroup { get; set; }
        public DbSet<MeetingLockSettings> MeetingLockSettings { get; set; }
        public DbSet<MeetingMetadata> MeetingMetadata { get; set; }
        public DbSet<MeetingRecording> MeetingRecording { get; set; }
        public DbSet<MeetingRecordingPolicies> MeetingRecordingPolicies { get; set; }
        public DbSet<MeetingUsersPolicies> MeetingUsersPolicies { get; set; }
        public DbSet<MeetingVoice> MeetingVoice { get; set; }
        public DbSet<MeetingWelcome> MeetingWelcome { get; set; }
        public DbSet<Notification> Notification { get; set; }
        public DbSet<Plugin> Plugin { get; set; }
        public DbSet<PluginDataChannelEntry> PluginDataChannelEntry { get; set; }
        public DbSet<Poll> Poll { get; set; }
        public DbSet<PollOption> PollOption { get; set; }
        public DbSet<PollResponse> PollResponse { get; set; }
        public DbSet<PresAnnotation> PresAnnotation { get; set; }
        public DbSet<PresAnnotationHistory> PresAnnotationHistory { get; set; }
        public DbSet<PresPage> PresPage { get; set; }
        public DbSet<PresPageCursor> PresPageCursor { get; set; }
        public DbSet<PresPageWriters> PresPageWriters { get; set; }
        public DbSet<PresPresentation> PresPresentation { get; set; }
        public DbSet<Screenshare> Screenshare { get; set; }
        public DbSet<SharedNotes> SharedNotes { get; set; }
        public DbSet<SharedNotesRev> SharedNotesRev { get; set; }
        public DbSet<SharedNotesSession> SharedNotesSession { get; set; }
        public DbSet<Timer> Timer { get; set; }
        /// <summary>
        /// User is the hub many other sets here are named after (UserCamera, UserVoice,
        /// UserMetadata and so on), but this interface states no keys or relationships; those live
        /// in the entity types or the model configuration.
        /// </summary>
        public DbSet<User> User { get; set; }
        public DbSet<UserBreakoutRoom> UserBreakoutRoom { get; set; }
        public DbSet<UserCamera> UserCamera { get; set; }
        public DbSet<UserClientSettings> UserClientSettings { get; set; }
        public DbSet<UserConnectionStatus> UserConnectionStatus { get; set; }
        public DbSet<UserConnectionStatusMetrics> UserConnectionStatusMetrics { get; set; }
        public DbSet<UserGraphqlConnection> UserGraphqlConnection { get; set; }
        public DbSet<UserLivekit> UserLivekit { get; set; }
        public DbSet<UserLockSettings> UserLockSettings { get; set; }
        public DbSet<UserMetadata> UserMetadata { get; set; }
        public DbSet<UserReaction> UserReaction { get; set; }
        public DbSet<UserSessionToken> UserSessionToken { get; set; }
        public DbSet<UserTranscriptionError> UserTranscriptionError { get; set; }
        public DbSet<UserVoice> UserVoice { get; set; }
        /// <summary>
        /// The product's own tables, in schema "velvidor".
        /// </summary>
        public DbSet<Record> Record { get; set; }
        public DbSet<ServerMetric> ServerMetric { get; set; }
        /// <summary>
        /// This member is read-only, unlike the sets. On a DbContext the facade belongs to the same
        /// context as the sets, so a transaction begun through it also covers SaveChanges calls on
        /// that context, and raw SQL run through it uses the same connection.
        /// </summary>
        public Microsoft.EntityFrameworkCore.Infrastructure.DatabaseFacade Database { get; }

    }

}
