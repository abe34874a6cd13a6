/*
 * Maps the entity classes to a PostgreSQL schema through one extension method on EF Core's
 * ModelBuilder. It first registers two database extensions, then configures each entity in turn:
 * primary keys, named foreign keys with their delete actions, partial indexes, database defaults
 * and stored generated columns. Each Entity<T> block only adds configuration to the same builder
 * and reads nothing the others set, so the blocks do not depend on their order. The SQL fragments
 * quote camelCase column names such as "createdTime", so they only work while the mapped column
 * names stay exactly as written there.
 */
using Velvidor.Data;
using Microsoft.EntityFrameworkCore;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Text.Unicode;
using System.Text.Encodings.Web;

namespace Velvidor.Bbb;

public static class BbbContextBuilder
{
    /// <summary>
    /// As an extension method it is called as modelBuilder.BbbModels() while a model is being
    /// built. It returns nothing and only records configuration, which shapes the queries EF sends
    /// and the schema that migrations generate.
    /// </summary>
    public static void BbbModels(this ModelBuilder modelBuilder)
    {
        // Npgsql turns these into CREATE EXTENSION statements in migrations. uuid-ossp supplies
        // uuid_generate_v4, which the PluginDataChannelEntry key default below calls, so removing
        // it breaks that default.
        modelBuilder
           .HasPostgresExtension("unaccent")
           .HasPostgresExtension("uuid-ossp");

        modelBuilder.Entity<BreakoutRoom>(entity =>
        {
            entity.HasKey(e => e.BreakoutRoomId).HasName("breakoutRoom_pkey");

            // Cascade makes the database delete a meeting's breakout rooms together with the
            // meeting, and EF does the same for tracked room entities when the meeting is deleted
            // through the context.
            entity.HasOne(d => d.ParentMeeting).WithMany(p => p.BreakoutRoom)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("breakoutRoom_parentMeetingId_fkey");
        });

        modelBuilder.Entity<BreakoutRoomUser>(entity =>
        {
            // Three-part key: one row per user per room per meeting, so assigning the same user to
            // the same room twice violates the key instead of adding a row.
            entity.HasKey(e => new { e.BreakoutRoomId, e.MeetingId, e.UserId }).HasName("breakoutRoom_user_pkey");

            // Stored generated column that the database computes on every write, so EF only reads
            // it. It is true only when the room is the user's last assignment, the user is not in
            // it now, and the assignment is newer than each of joinedAt, userJoinedSomeRoomAt and
            // inviteDismissedAt, or each of these is NULL. Example: assignedAt 10, joinedAt 5,
            // inviteDismissedAt 12 gives false, because 10 > 12 fails. Any other case, including
            // NULL flags, falls to ELSE false, never NULL.
            entity.Property(e => e.ShowInvitation).HasComputedColumnSql("""

                CASE
                    WHEN (("isLastAssignedRoom" IS TRUE) AND ("isUserCurrentlyInRoom" IS NOT TRUE) AND (("joinedAt" IS NULL) OR ("assignedAt" > "joinedAt")) AND (("userJoinedSomeRoomAt" IS NULL) OR ("assignedAt" > "userJoinedSomeRoomAt")) AND (("inviteDismissedAt" IS NULL) OR ("assignedAt" > "inviteDismissedAt"))) THEN true
                    ELSE false
                END
                """, true);

            entity.HasOne(d => d.BreakoutRoom).WithMany(p => p.BreakoutRoomUser)
                .HasConstraintName("breakoutRoom_user_breakoutRoomId_fkey");

            // User's primary key has two parts (MeetingId, UserId, see the User block), so this
            // reference and every other reference to User carries both columns, as the constraint
            // names show.
            entity.HasOne(d => d.User).WithMany(p => p.BreakoutRoomUser)
                .HasConstraintName("breakoutRoom_user_meetingId_userId_fkey");
        });

        modelBuilder.Entity<Caption>(entity =>
        {
            entity.HasKey(e => e.CaptionId).HasName("caption_pkey");

            // Partial index that only holds rows whose captionType is 'TYPED'. PostgreSQL can use
            // it only for queries whose WHERE clause implies that condition.
            entity.HasIndex(e => new { e.MeetingId, e.Locale, e.UserId }, "idx_caption_typed_activeLocales").HasFilter("((\"captionType\")::text = 'TYPED'::text)");

            entity.HasOne(d => d.Meeting).WithMany(p => p.Caption)
                .HasConstraintName("caption_meetingId_fkey");

            // Deleting the user removes their captions. The meeting link above keeps EF Core's
            // default delete behavior, which depends on whether that foreign key is required.
            entity.HasOne(d => d.User).WithMany(p => p.Caption)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("caption_meetingId_userId_fkey");
        });

        modelBuilder.Entity<CaptionLocale>(entity =>
        {
            // One locale row per meeting, locale and caption type. A second insert of the same
            // triple fails instead of duplicating.
            entity.HasKey(e => new { e.MeetingId, e.Locale, e.CaptionType }).HasName("caption_locale_pk");

            // CURRENT_TIMESTAMP is the transaction's start time, so all rows inserted in one
            // transaction get the same CreatedAt. It applies only when the insert leaves the
            // column out.
            entity.Property(e => e.CreatedAt).HasDefaultValueSql("CURRENT_TIMESTAMP");

            entity.HasOne(d => d.Meeting).WithMany(p => p.CaptionLocale)
                .HasConstraintName("caption_locale_meetingId_fkey");

            entity.HasOne(d => d.User).WithMany(p => p.CaptionLocaleNavigation)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("caption_locale_meetingId_createdBy_fkey");
        });

        modelBuilder.Entity<Chat>(entity =>
        {
            // Chat ids are unique only within a meeting, so every lookup needs both parts of the
            // key.
            entity.HasKey(e => new { e.MeetingId, e.ChatId }).HasName("chat_pkey");

            entity.HasOne(d => d.Meeting).WithMany(p => p.Chat)
                .HasConstraintName("chat_meetingId_fkey");
        });

        modelBuilder.Entity<ChatMessage>(entity =>
        {
            entity.HasKey(e => e.MessageId).HasName("chat_message_pkey");

            // Self-reference: a message may point to another message it replies to, and
            // InverseReplyToMessage collects the replies to a given message.
            entity.HasOne(d => d.ReplyToMessage).WithMany(p => p.InverseReplyToMessage)
                .HasConstraintName("chat_message_replyToMessageId_fkey");
        });

        modelBuilder.Entity<ChatMessageHistory>(entity =>
        {
            // The version sequence in the key lets one message keep many history rows, one per
            // version.
            entity.HasKey(e => new { e.MessageId, e.MessageVersionSequence }).HasName("chat_message_history_pk");

            entity.Property(e => e.MovedToHistoryAt).HasDefaultValueSql("CURRENT_TIMESTAMP");

            entity.HasOne(d => d.MessageNavigation).WithMany(p => p.ChatMessageHistory)
                .HasConstraintName("chat_message_history_messageId_fkey");
        });

        modelBuilder.Entity<ChatMessageReaction>(entity =>
        {
            // A user can react to a message with several different emojis, but a repeated
            // identical reaction collides with this key.
            entity.HasKey(e => new { e.MessageId, e.UserId, e.ReactionEmoji }).HasName("chat_message_reaction_pk");

            entity.HasOne(d => d.Message).WithMany(p => p.ChatMessageReaction)
                .HasConstraintName("chat_message_reaction_messageId_fkey");

            entity.HasOne(d => d.User).WithMany(p => p.ChatMessageReaction)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("chat_message_reaction_meetingId_userId_fkey");
        });

        modelBuilder.Entity<ChatUser>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.ChatId, e.UserId }).HasName("chat_user_pkey");

            // The chat_user partial indexes only contain rows that match their filters. The
            // 'MAIN-PUBLIC-GROUP-CHAT' literal separates the public chat from private ones, so
            // each index serves only queries that repeat its condition.
            entity.HasIndex(e => new { e.ChatId, e.MeetingId, e.UserId }, "idx_chat_user_chatId_visible").HasFilter("(visible IS TRUE)");

            entity.HasIndex(e => new { e.MeetingId, e.UserId, e.ChatId }, "idx_chat_user_meetingId_visible").HasFilter("(visible IS TRUE)");

            entity.HasIndex(e => new { e.MeetingId, e.UserId, e.ChatId, e.LastTypingAt }, "idx_chat_user_typing_private").HasFilter("(((\"chatId\")::text <> 'MAIN-PUBLIC-GROUP-CHAT'::text) AND (visible IS TRUE))");

            // Public typing lookups need just the meeting and the time, since all rows here share
            // the public chat id and have a non-null lastTypingAt.
            entity.HasIndex(e => new { e.MeetingId, e.LastTypingAt }, "idx_chat_user_typing_public").HasFilter("(((\"chatId\")::text = 'MAIN-PUBLIC-GROUP-CHAT'::text) AND (\"lastTypingAt\" IS NOT NULL))");

            entity.HasIndex(e => new { e.MeetingId, e.UserId, e.ChatId, e.LastTypingAt }, "idx_chat_with_user_typing_private").HasFilter("(((\"chatId\")::text <> 'MAIN-PUBLIC-GROUP-CHAT'::text) AND (\"lastTypingAt\" IS NOT NULL))");

            entity.HasIndex(e => new { e.MeetingId, e.ChatId, e.UserId }, "idx_v_chat_with").HasFilter("((\"chatId\")::text <> 'MAIN-PUBLIC-GROUP-CHAT'::text)");
        });

        modelBuilder.Entity<ExternalVideo>(entity =>
        {
            entity.HasKey(e => e.ExternalVideoId).HasName("externalVideo_pkey");

            // Only rows with no stoppedSharingAt are indexed, so queries for the video now playing
            // in a meeting scan just the open rows.
            entity.HasIndex(e => e.MeetingId, "externalVideo_meetingId_current").HasFilter("(\"stoppedSharingAt\" IS NULL)");

            entity.HasOne(d => d.Meeting).WithMany(p => p.ExternalVideo)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("externalVideo_meetingId_fkey");
        });

        modelBuilder.Entity<Layout>(entity =>
        {
            // The key is the meeting id itself, and WithOne makes this a one-to-one link: at most
            // one layout row per meeting. The same shape repeats for the other Meeting* settings
            // tables configured with WithOne.
            entity.HasKey(e => e.MeetingId).HasName("layout_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.Layout)
                .HasConstraintName("layout_meetingId_fkey");
        });

        modelBuilder.Entity<Meeting>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_pkey");

            // to_timestamp takes seconds since the Unix epoch, so the division treats createdTime
            // as milliseconds. Example: createdTime 1500 becomes 1.5 seconds after the epoch.
            entity.Property(e => e.CreatedAt).HasComputedColumnSql("to_timestamp(((\"createdTime\")::double precision / (1000)::double precision))", true);
            // Never NULL: the column is false until endedAt is set and true from then on.
            entity.Property(e => e.Ended).HasComputedColumnSql("(\"endedAt\" IS NOT NULL)", true);
        });

        modelBuilder.Entity<MeetingBreakout>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_breakout_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.MeetingBreakout)
                .HasConstraintName("meeting_breakout_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingClientSettings>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_clientSettings_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.MeetingClientSettings)
                .HasConstraintName("meeting_clientSettings_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingGroup>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.GroupId }).HasName("meeting_group_pkey");

            entity.HasOne(d => d.Meeting).WithMany(p => p.MeetingGroup)
                .HasConstraintName("meeting_group_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingLockSettings>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_lockSettings_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.MeetingLockSettings)
                .HasConstraintName("meeting_lockSettings_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingMetadata>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.Name }).HasName("meeting_metadata_pkey");

            entity.HasOne(d => d.Meeting).WithMany(p => p.MeetingMetadata)
                .HasConstraintName("meeting_metadata_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingRecording>(entity =>
        {
            // Keyed by start time, so a meeting can hold many recording rows. Two recordings
            // starting at the same instant would collide.
            entity.HasKey(e => new { e.MeetingId, e.StartedAt }).HasName("meeting_recording_pkey");

            entity.HasOne(d => d.Meeting).WithMany(p => p.MeetingRecording)
                .HasConstraintName("meeting_recording_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingRecordingPolicies>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_recordingPolicies_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.MeetingRecordingPolicies)
                .HasConstraintName("meeting_recordingPolicies_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingUsersPolicies>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_usersPolicies_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.MeetingUsersPolicies)
                .HasConstraintName("meeting_usersPolicies_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingVoice>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_voice_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.MeetingVoice)
                .HasConstraintName("meeting_voice_meetingId_fkey");
        });

        modelBuilder.Entity<MeetingWelcome>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("meeting_welcome_pkey");

            entity.HasOne(d => d.Meeting).WithOne(p => p.MeetingWelcome)
                .HasConstraintName("meeting_welcome_meetingId_fkey");
        });

        modelBuilder.Entity<Notification>(entity =>
        {
            entity.HasKey(e => e.NotificationId).HasName("notification_pkey");

            entity.Property(e => e.CreatedAt).HasDefaultValueSql("CURRENT_TIMESTAMP");

            entity.HasOne(d => d.Meeting).WithMany(p => p.Notification)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("notification_meetingId_fkey");

            entity.HasOne(d => d.User).WithMany(p => p.Notification)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("notification_userMeetingId_userId_fkey");
        });

        modelBuilder.Entity<Plugin>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.Name }).HasName("plugin_pk");

            entity.HasOne(d => d.Meeting).WithMany(p => p.Plugin)
                .HasConstraintName("plugin_meetingId_fkey");
        });

        modelBuilder.Entity<PluginDataChannelEntry>(entity =>
        {
            // Five-part key. Because EntryId gets a fresh UUID by default, inserts that omit it do
            // not collide even within the same channel and sub-channel.
            entity.HasKey(e => new { e.MeetingId, e.PluginName, e.ChannelName, e.EntryId, e.SubChannelName }).HasName("pluginDataChannel_pkey");

            // Both indexes skip soft-deleted rows (deletedAt set). They help only queries that
            // filter on deletedAt IS NULL and lead with meetingId.
            entity.HasIndex(e => new { e.MeetingId, e.PluginName, e.ChannelName, e.ToRoles, e.ToUserIds, e.SubChannelName, e.CreatedAt }, "idx_pluginDataChannelEntry_channelName").HasFilter("(\"deletedAt\" IS NULL)");

            entity.HasIndex(e => new { e.MeetingId, e.ToRoles, e.ToUserIds, e.CreatedAt }, "idx_pluginDataChannelEntry_roles").HasFilter("(\"deletedAt\" IS NULL)");

            // The database fills EntryId with a random UUID from uuid-ossp when the insert leaves
            // the column out.
            entity.Property(e => e.EntryId).HasDefaultValueSql("uuid_generate_v4()");
            entity.Property(e => e.CreatedAt).HasDefaultValueSql("CURRENT_TIMESTAMP");

            entity.HasOne(d => d.Meeting).WithMany(p => p.PluginDataChannelEntry)
                .HasConstraintName("pluginDataChannelEntry_meetingId_fkey");

            entity.HasOne(d => d.User).WithMany(p => p.PluginDataChannelEntry)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("pluginDataChannelEntry_meetingId_createdBy_fkey");
        });
        modelBuilder.Entity<Poll>(entity =>
        {
            entity.HasKey(e => e.PollId).HasName("poll_pkey");

            // Two partial indexes on the same column: one holds only polls that have not ended,
            // the other only published ones. Each serves just the query that repeats its filter.
            entity.HasIndex(e => e.MeetingId, "idx_poll_meetingId_active").HasFilter("(ended IS FALSE)");

            entity.HasIndex(e => e.MeetingId, "idx_poll_meetingId_published").HasFilter("(published IS TRUE)");

            entity.Property(e => e.CreatedAt).HasDefaultValueSql("CURRENT_TIMESTAMP");

            // Deleting the owning user deletes their polls. Poll has no Meeting relationship
            // configured here.
            entity.HasOne(d => d.User).WithMany(p => p.Poll)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("poll_meetingId_ownerId_fkey");
        });

        modelBuilder.Entity<PollOption>(entity =>
        {
            entity.HasKey(e => new { e.PollId, e.OptionId }).HasName("poll_option_pkey");

            entity.HasOne(d => d.Poll).WithMany(p => p.PollOption)
                .HasConstraintName("poll_option_pollId_fkey");
        });

        modelBuilder.Entity<PollResponse>(entity =>
        {
            // WithMany() without an argument means User and PollOption expose no collection of
            // responses. Deleting either one removes its responses in the database.
            entity.HasOne(d => d.User).WithMany()
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("poll_response_meetingId_userId_fkey");

            entity.HasOne(d => d.PollOption).WithMany()
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("poll_response_pollId_optionId_fkey");
        });

        modelBuilder.Entity<PresAnnotation>(entity =>
        {
            entity.HasKey(e => e.AnnotationId).HasName("pres_annotation_pkey");

            // Deleting a page removes its annotations and, in the next block, its annotation
            // history rows.
            entity.HasOne(d => d.Page).WithMany(p => p.PresAnnotation)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("pres_annotation_pageId_fkey");
        });

        modelBuilder.Entity<PresAnnotationHistory>(entity =>
        {
            // History rows are keyed by Sequence alone, not by page, so sequence values must be
            // unique across all pages.
            entity.HasKey(e => e.Sequence).HasName("pres_annotation_history_pkey");

            entity.HasOne(d => d.Page).WithMany(p => p.PresAnnotationHistory)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("pres_annotation_history_pageId_fkey");
        });

        modelBuilder.Entity<PresPage>(entity =>
        {
            entity.HasKey(e => e.PageId).HasName("pres_page_pkey");

            entity.HasIndex(e => e.PresentationId, "idx_pres_page_presentationId_curr").HasFilter("(current IS TRUE)");

            // A constant default: when EF inserts a row whose SlideRevealed equals the CLR default
            // false, it omits the column and the database default applies.
            entity.Property(e => e.SlideRevealed).HasDefaultValue(false);

            // Deleting a presentation cascades to its pages, and through the page cascades above
            // to their annotations and annotation history.
            entity.HasOne(d => d.Presentation).WithMany(p => p.PresPage)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("pres_page_presentationId_fkey");
        });

        modelBuilder.Entity<PresPageCursor>(entity =>
        {
            entity.HasKey(e => new { e.PageId, e.MeetingId, e.UserId }).HasName("pres_page_cursor_pkey");

            // now() matches CURRENT_TIMESTAMP: the transaction start time, used only on insert,
            // not refreshed on later updates.
            entity.Property(e => e.LastUpdatedAt).HasDefaultValueSql("now()");

            entity.HasOne(d => d.Page).WithMany(p => p.PresPageCursor)
                .HasConstraintName("pres_page_cursor_pageId_fkey");

            entity.HasOne(d => d.User).WithMany(p => p.PresPageCursor)
                .HasConstraintName("pres_page_cursor_meetingId_userId_fkey");
        });

        modelBuilder.Entity<PresPageWriters>(entity =>
        {
            // One writer row per user per page. The User block's comment says
            // HasDrawPermissionOnCurrentPage is kept in step with this table by triggers.
            entity.HasKey(e => new { e.PageId, e.MeetingId, e.UserId }).HasName("pres_page_writers_pkey");

            entity.HasOne(d => d.Page).WithMany(p => p.PresPageWriters)
                .HasConstraintName("pres_page_writers_pageId_fkey");

            entity.HasOne(d => d.User).WithMany(p => p.PresPageWriters)
                .HasConstraintName("pres_page_writers_meetingId_userId_fkey");
        });

        modelBuilder.Entity<PresPresentation>(entity =>
        {
            entity.HasKey(e => e.PresentationId).HasName("pres_presentation_pkey");

            // At most the rows with current = TRUE are indexed, which keeps lookups of a meeting's
            // current presentation small. The same pattern is used on pres_page.
            entity.HasIndex(e => e.MeetingId, "idx_pres_presentation_meetingId_curr").HasFilter("(current IS TRUE)");

            entity.Property(e => e.CreatedAt).HasDefaultValueSql("now()");

            entity.HasOne(d => d.Meeting).WithMany(p => p.PresPresentation)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("pres_presentation_meetingId_fkey");
        });

        modelBuilder.Entity<Screenshare>(entity =>
        {
            entity.HasKey(e => e.ScreenshareId).HasName("screenshare_pkey");

            // Indexes only shares that have not stopped, mirroring the external video index.
            entity.HasIndex(e => e.MeetingId, "screenshare_meetingId_current").HasFilter("(\"stoppedAt\" IS NULL)");

            entity.HasOne(d => d.Meeting).WithMany(p => p.Screenshare)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("screenshare_meetingId_fkey");
        });

        modelBuilder.Entity<SharedNotes>(entity =>
        {
            // Notes are keyed by meeting plus external id, and revisions and sessions below extend
            // that same pair.
            entity.HasKey(e => new { e.MeetingId, e.SharedNotesExtId }).HasName("pk_sharedNotes");

            entity.HasOne(d => d.Meeting).WithMany(p => p.SharedNotes)
                .HasConstraintName("sharedNotes_meetingId_fkey");
        });

        modelBuilder.Entity<SharedNotesRev>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.SharedNotesExtId, e.Rev }).HasName("pk_sharedNotes_rev");

            entity.HasOne(d => d.Meeting).WithMany(p => p.SharedNotesRev)
                .HasConstraintName("sharedNotes_rev_meetingId_fkey");

            // SetNull keeps the revision history when the author's user row is deleted and clears
            // the reference instead.
            entity.HasOne(d => d.User).WithMany(p => p.SharedNotesRev)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("sharedNotes_rev_meetingId_userId_fkey");
        });

        modelBuilder.Entity<SharedNotesSession>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.SharedNotesExtId, e.UserId }).HasName("pk_sharedNotes_session");

            entity.HasOne(d => d.Meeting).WithMany(p => p.SharedNotesSession)
                .HasConstraintName("sharedNotes_session_meetingId_fkey");

            entity.HasOne(d => d.User).WithMany(p => p.SharedNotesSession)
                .HasConstraintName("sharedNotes_session_meetingId_userId_fkey");
        });

        modelBuilder.Entity<Timer>(entity =>
        {
            entity.HasKey(e => e.MeetingId).HasName("timer_pkey");

            // startedOn 0 maps to NULL rather than to the epoch. Any other value is treated as
            // milliseconds: startedOn 2000 gives 2 seconds after the epoch.
            entity.Property(e => e.StartedAt).HasComputedColumnSql("""

                CASE
                    WHEN ("startedOn" = 0) THEN NULL::timestamp with time zone
                    ELSE to_timestamp((("startedOn")::double precision / (1000)::double precision))
                END
                """, true);

            entity.HasOne(d => d.Meeting).WithOne(p => p.Timer)
                .HasConstraintName("timer_meetingId_fkey");
        });

        modelBuilder.Entity<User>(entity =>
        {
            // A user id is unique only within a meeting, so every dependent table references users
            // by (MeetingId, UserId).
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_pkey");

            entity.HasIndex(e => e.MeetingId, "idx_user_waiting").HasFilter("(\"isWaiting\" IS TRUE)");

            // The filter lists the same four conditions as the CurrentlyInMeeting column below.
            // Queries can match either form, but the planner needs the condition spelled as here
            // to use this index.
            entity.HasIndex(e => e.MeetingId, "idx_v_user_meetingId").HasFilter("((\"loggedOut\" IS FALSE) AND (expired IS FALSE) AND (ejected IS NOT TRUE) AND (joined IS TRUE))");

            // Columns follow the user list's sort keys, so a query on currentlyInMeeting that
            // orders by them in this sequence can read rows in index order without a separate
            // sort.
            entity.HasIndex(e => new { e.MeetingId, e.Presenter, e.Role, e.RaiseHandTime, e.IsDialIn, e.HasDrawPermissionOnCurrentPage, e.NameSortable, e.RegisteredAt, e.UserId }, "idx_v_user_meetingId_orderByColumns").HasFilter("(\"currentlyInMeeting\" IS TRUE)");

            entity.Property(e => e.Away).HasDefaultValue(false);
            // ejected IS NOT TRUE treats NULL as not ejected, while expired IS FALSE and
            // "loggedOut" IS FALSE treat NULL as failing. A row with expired NULL therefore counts
            // as not in the meeting.
            entity.Property(e => e.CurrentlyInMeeting).HasComputedColumnSql("""

                CASE
                    WHEN ((joined IS TRUE) AND (expired IS FALSE) AND ("loggedOut" IS FALSE) AND (ejected IS NOT TRUE)) THEN true
                    ELSE false
                END
                """, true);
            entity.Property(e => e.Disconnected).HasDefaultValue(false).HasComment("This column is set true when the user closes the window or his with the server is over");
            entity.Property(e => e.Expired).HasDefaultValue(false).HasComment("This column is set true after 10 seconds with disconnected=true");
            // The sortable names apply immutable_lower_unaccent first, then remove_emojis, then
            // trim spaces at both ends. Both functions must exist in the database before the
            // column can be created.
            entity.Property(e => e.FirstNameSortable).HasComputedColumnSql("TRIM(BOTH FROM remove_emojis(immutable_lower_unaccent((\"firstName\")::text)))", true);
            entity.Property(e => e.HasDrawPermissionOnCurrentPage).HasDefaultValue(false).HasComment("This column is dynamically populated by triggers of tables: user, pres_presentation, pres_page, pres_page_writers");
            entity.Property(e => e.InactivityWarningDisplay).HasDefaultValue(false);
            // These three are plain comparisons, so they are NULL rather than false when
            // guestStatus is NULL. IsModerator below uses CASE and yields false for a NULL role.
            entity.Property(e => e.IsAllowed).HasComputedColumnSql("((\"guestStatus\")::text = 'ALLOW'::text)", true);
            entity.Property(e => e.IsDenied).HasComputedColumnSql("((\"guestStatus\")::text = 'DENY'::text)", true);
            entity.Property(e => e.IsDialIn).HasComputedColumnSql("((\"clientType\")::text = 'dial-in-user'::text)", true);
            entity.Property(e => e.IsModerator).HasComputedColumnSql("""

                CASE
                    WHEN ((role)::text = 'MODERATOR'::text) THEN true
                    ELSE false
                END
                """, true);
            entity.Property(e => e.IsWaiting).HasComputedColumnSql("((\"guestStatus\")::text = 'WAIT'::text)", true);
            entity.Property(e => e.LastNameSortable).HasComputedColumnSql("TRIM(BOTH FROM remove_emojis(immutable_lower_unaccent((\"lastName\")::text)))", true);
            entity.Property(e => e.LoggedOut).HasComment("This column is set to true when the user click the button to Leave meeting");
            entity.Property(e => e.NameSortable).HasComputedColumnSql("TRIM(BOTH FROM remove_emojis(immutable_lower_unaccent((name)::text)))", true);
            entity.Property(e => e.RaiseHand).HasDefaultValue(false);
            // Same milliseconds-to-timestamp conversion as Meeting.CreatedAt. RegisteredAt is also
            // a column of the orderBy index above.
            entity.Property(e => e.RegisteredAt).HasComputedColumnSql("to_timestamp(((\"registeredOn\")::double precision / (1000)::double precision))", true);
            entity.Property(e => e.TransferredFromParentMeeting).HasDefaultValue(false);

            entity.HasOne(d => d.Meeting).WithMany(p => p.User)
                .HasConstraintName("user_meetingId_fkey");

            // Self-reference within the user table: it points to the user whose key the constraint
            // name ties to guestStatusSetByModerator. If that user row is deleted, the reference
            // becomes NULL and the guest's row stays.
            entity.HasOne(d => d.UserNavigation).WithMany(p => p.InverseUserNavigation)
                .OnDelete(DeleteBehavior.SetNull)
                .HasConstraintName("user_meetingId_guestStatusSetByModerator_fkey");
        });

        modelBuilder.Entity<UserBreakoutRoom>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_breakoutRoom_pkey");

            // The key equals User's key and the link is one-to-one, so each user has at most one
            // row here. The same holds for the other User* tables configured with WithOne.
            entity.HasOne(d => d.User).WithOne(p => p.UserBreakoutRoom)
                .HasConstraintName("user_breakoutRoom_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserCamera>(entity =>
        {
            entity.HasKey(e => e.StreamId).HasName("user_camera_pkey");

            // Cameras are keyed by stream id, so one user can have several camera rows, all
            // removed with the user.
            entity.HasOne(d => d.User).WithMany(p => p.UserCamera)
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("user_camera_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserClientSettings>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_clientSettings_pkey");

            entity.HasOne(d => d.User).WithOne(p => p.UserClientSettings)
                .HasConstraintName("user_clientSettings_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserConnectionStatus>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_connectionStatus_voice_pkey");

            entity.HasOne(d => d.User).WithOne(p => p.UserConnectionStatus)
                .HasConstraintName("user_connectionStatus_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserConnectionStatusMetrics>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId, e.Status }).HasName("user_connectionStatusMetrics_pkey");

            // Only non-normal statuses are indexed, so lookups of unstable connections skip the
            // normal rows.
            entity.HasIndex(e => new { e.MeetingId, e.UserId }, "idx_user_connectionStatusMetrics_UnstableReport").HasFilter("((status)::text <> 'normal'::text)");

            entity.HasOne(d => d.User).WithMany(p => p.UserConnectionStatusMetrics)
                .HasConstraintName("user_connectionStatusMetrics_meetingId_userId_fkey");
        });

        // Only a key is configured here. This model gives the connection row no relationship to
        // User or Meeting.
        modelBuilder.Entity<UserGraphqlConnection>(entity =>
        {
            entity.HasKey(e => e.GraphqlConnectionId).HasName("user_graphqlConnection_pkey");
        });

        modelBuilder.Entity<UserLivekit>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_livekit_pkey");

            entity.HasOne(d => d.User).WithOne(p => p.UserLivekit)
                .HasConstraintName("user_livekit_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserLockSettings>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_lockSettings_pkey");

            entity.HasOne(d => d.User).WithOne(p => p.UserLockSettings)
                .HasConstraintName("user_lockSettings_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserMetadata>(entity =>
        {
            // Metadata is stored per session token and parameter name, so the same parameter can
            // hold different values for different sessions of one user.
            entity.HasKey(e => new { e.MeetingId, e.UserId, e.SessionToken, e.Parameter }).HasName("user_metadata_pkey");

            entity.HasOne(d => d.User).WithMany(p => p.UserMetadata)
                .HasConstraintName("user_metadata_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserReaction>(entity =>
        {
            // As with PollResponse, User exposes no collection of reactions. Deleting the user
            // deletes their reaction rows.
            entity.HasOne(d => d.User).WithMany()
                .OnDelete(DeleteBehavior.Cascade)
                .HasConstraintName("user_reaction_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserSessionToken>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId, e.SessionToken }).HasName("user_sessionToken_pk");

            // Same columns and order as the primary key, but only rows whose removedAt is NULL, so
            // lookups of live session tokens read a smaller index.
            entity.HasIndex(e => new { e.MeetingId, e.UserId, e.SessionToken }, "idx_user_sessionToken_not_removed").HasFilter("(\"removedAt\" IS NULL)");

            entity.Property(e => e.CreatedAt).HasDefaultValueSql("CURRENT_TIMESTAMP");

            entity.HasOne(d => d.User).WithMany(p => p.UserSessionToken)
                .HasConstraintName("user_sessionToken_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserTranscriptionError>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_transcriptionError_pkey");

            entity.Property(e => e.LastUpdatedAt).HasDefaultValueSql("now()");

            entity.HasOne(d => d.User).WithOne(p => p.UserTranscriptionError)
                .HasConstraintName("user_transcriptionError_meetingId_userId_fkey");
        });

        modelBuilder.Entity<UserVoice>(entity =>
        {
            entity.HasKey(e => new { e.MeetingId, e.UserId }).HasName("user_voice_pkey");

            // Only users with recorded voice activity are indexed, so queries that filter on
            // non-null voiceActivityAt and order by it stay small.
            entity.HasIndex(e => new { e.MeetingId, e.VoiceActivityAt }, "idx_user_voice_userId_voiceActivityAt").HasFilter("(\"voiceActivityAt\" IS NOT NULL)");

            // Unlike Timer.StartedAt, these conversions have no zero case: an endTime of 0 gives
            // the epoch itself, not NULL, while a NULL endTime still gives NULL.
            entity.Property(e => e.EndedAt).HasComputedColumnSql("to_timestamp(((\"endTime\")::double precision / (1000)::double precision))", true);
            entity.Property(e => e.StartedAt).HasComputedColumnSql("to_timestamp(((\"startTime\")::double precision / (1000)::double precision))", true);

            entity.HasOne(d => d.User).WithOne(p => p.UserVoice)
                .HasConstraintName("user_voice_meetingId_userId_fkey");
        });
    }
}
