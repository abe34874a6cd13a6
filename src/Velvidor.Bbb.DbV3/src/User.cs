/*
 * Maps a meeting participant for Entity Framework Core, keyed by MeetingId and UserId together, so
 * a UserId is unique only within its meeting. Most columns are nullable flags, timestamps and
 * length-bounded strings describing the participant's state. Navigations link the user to its
 * Meeting, to per-user child collections and to optional single related rows. A self-reference
 * through GuestStatusSetByModerator links the user to another user in the same meeting. Dependents
 * pointing here must carry both key parts, in the order MeetingId, UserId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[PrimaryKey("MeetingId", "UserId")]
[Table("user")]
[Index("MeetingId", "ExtId", Name = "idx_user_extId")]
[Index("MeetingId", Name = "idx_user_meetingId")]
[Index("UserId", "MeetingId", Name = "idx_user_pk_reverse")]
public class User
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    /// <summary>
    /// UserId has the same 50-character limit as UserId in SharedNotesRev, SharedNotesSession and
    /// UserBreakoutRoom, and as GuestStatusSetByModerator, so values copied between them fit.
    /// </summary>
    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("extId")]
    [StringLength(50)]
    public string? ExtId { get; set; }

    [Column("name")]
    [StringLength(255)]
    public string? Name { get; set; }

    [Column("firstName")]
    [StringLength(255)]
    public string? FirstName { get; set; }

    [Column("lastName")]
    [StringLength(255)]
    public string? LastName { get; set; }

    [Column("role")]
    [StringLength(20)]
    public string? Role { get; set; }

    [Column("avatar")]
    [StringLength(500)]
    public string? Avatar { get; set; }

    [Column("webcamBackground")]
    [StringLength(500)]
    public string? WebcamBackground { get; set; }

    [Column("color")]
    [StringLength(7)]
    public string? Color { get; set; }

    [Column("authToken")]
    [StringLength(16)]
    public string? AuthToken { get; set; }

    [Column("authed")]
    public bool? Authed { get; set; }

    [Column("joined")]
    public bool? Joined { get; set; }

    [Column("firstJoinedAt")]
    public DateTime? FirstJoinedAt { get; set; }

    [Column("joinErrorCode")]
    [StringLength(50)]
    public string? JoinErrorCode { get; set; }

    [Column("joinErrorMessage")]
    [StringLength(400)]
    public string? JoinErrorMessage { get; set; }

    [Column("banned")]
    public bool? Banned { get; set; }

    [Column("loggedOut")]
    public bool? LoggedOut { get; set; }

    [Column("bot")]
    public bool? Bot { get; set; }

    [Column("guest")]
    public bool? Guest { get; set; }

    [Column("guestStatus")]
    [StringLength(50)]
    public string? GuestStatus { get; set; }

    [Column("registeredOn")]
    public long? RegisteredOn { get; set; }

    [Column("excludeFromDashboard")]
    public bool? ExcludeFromDashboard { get; set; }

    [Column("enforceLayout")]
    [StringLength(50)]
    public string? EnforceLayout { get; set; }

    [Column("logoutUrl")]
    [StringLength(500)]
    public string? LogoutUrl { get; set; }

    [Column("raiseHand")]
    public bool? RaiseHand { get; set; }

    [Column("raiseHandTime")]
    public DateTime? RaiseHandTime { get; set; }

    [Column("away")]
    public bool? Away { get; set; }

    [Column("awayTime")]
    public DateTime? AwayTime { get; set; }

    [Column("reactionEmoji")]
    [StringLength(25)]
    public string? ReactionEmoji { get; set; }

    [Column("reactionEmojiTime")]
    public DateTime? ReactionEmojiTime { get; set; }

    /// <summary>
    /// This column is the second part of UserNavigation's foreign key, which is why it shares
    /// UserId's length.
    /// </summary>
    [Column("guestStatusSetByModerator")]
    [StringLength(50)]
    public string? GuestStatusSetByModerator { get; set; }

    [Column("guestLobbyMessage")]
    public string? GuestLobbyMessage { get; set; }

    [Column("mobile")]
    public bool? Mobile { get; set; }

    [Column("clientType")]
    [StringLength(50)]
    public string? ClientType { get; set; }

    [Column("transferredFromParentMeeting")]
    public bool? TransferredFromParentMeeting { get; set; }

    [Column("disconnected")]
    public bool? Disconnected { get; set; }

    [Column("expired")]
    public bool? Expired { get; set; }

    [Column("ejected")]
    public bool? Ejected { get; set; }

    [Column("ejectReason")]
    [StringLength(255)]
    public string? EjectReason { get; set; }

    [Column("ejectReasonCode")]
    [StringLength(50)]
    public string? EjectReasonCode { get; set; }

    [Column("ejectedByModerator")]
    [StringLength(50)]
    public string? EjectedByModerator { get; set; }

    [Column("presenter")]
    public bool? Presenter { get; set; }

    [Column("pinned")]
    public bool? Pinned { get; set; }

    [Column("locked")]
    public bool? Locked { get; set; }

    [Column("speechLocale")]
    [StringLength(255)]
    public string? SpeechLocale { get; set; }

    [Column("captionLocale")]
    [StringLength(255)]
    public string? CaptionLocale { get; set; }

    [Column("inactivityWarningDisplay")]
    public bool? InactivityWarningDisplay { get; set; }

    [Column("inactivityWarningTimeoutSecs")]
    public decimal? InactivityWarningTimeoutSecs { get; set; }

    [Column("hasDrawPermissionOnCurrentPage")]
    public bool? HasDrawPermissionOnCurrentPage { get; set; }

    [Column("echoTestRunningAt")]
    public DateTime? EchoTestRunningAt { get; set; }

    [Column("isDialIn")]
    public bool? IsDialIn { get; set; }

    [Column("isWaiting")]
    public bool? IsWaiting { get; set; }

    [Column("isAllowed")]
    public bool? IsAllowed { get; set; }

    [Column("isDenied")]
    public bool? IsDenied { get; set; }

    [Column("registeredAt")]
    public DateTime? RegisteredAt { get; set; }

    [Column("nameSortable")]
    [StringLength(255)]
    public string? NameSortable { get; set; }

    [Column("firstNameSortable")]
    [StringLength(255)]
    public string? FirstNameSortable { get; set; }

    [Column("lastNameSortable")]
    [StringLength(255)]
    public string? LastNameSortable { get; set; }

    [Column("isModerator")]
    public bool? IsModerator { get; set; }

    [Column("currentlyInMeeting")]
    public bool? CurrentlyInMeeting { get; set; }

    /// <summary>
    /// Each collection starts as an empty list, so code can add to or enumerate it on a new User
    /// without a null check. EF Core fills it when the related rows are loaded, and each
    /// InverseProperty names the User navigation on the child type.
    /// </summary>
    [InverseProperty("User")]
    public virtual ICollection<BreakoutRoomUser> BreakoutRoomUser { get; set; } = new List<BreakoutRoomUser>();

    [InverseProperty("User")]
    public virtual ICollection<Caption> Caption { get; set; } = new List<Caption>();

    /// <summary>
    /// It is named CaptionLocaleNavigation because the class already has the string property
    /// CaptionLocale, and a C# class cannot hold two members of the same name.
    /// </summary>
    [InverseProperty("User")]
    public virtual ICollection<CaptionLocale> CaptionLocaleNavigation { get; set; } = new List<CaptionLocale>();

    [InverseProperty("User")]
    public virtual ICollection<ChatMessageReaction> ChatMessageReaction { get; set; } = new List<ChatMessageReaction>();

    /// <summary>
    /// MeetingId is both this foreign key and the first part of the primary key. Because it is
    /// non-nullable, every user row needs a meeting.
    /// </summary>
    [ForeignKey("MeetingId")]
    [InverseProperty("User")]
    public virtual Meeting Meeting { get; set; } = null!;

    /// <summary>
    /// Lists the users whose GuestStatusSetByModerator names this user. It is the other side of
    /// UserNavigation, matched by the InverseProperty names on both.
    /// </summary>
    [InverseProperty("UserNavigation")]
    public virtual ICollection<User> InverseUserNavigation { get; set; } = new List<User>();

    [InverseProperty("User")]
    public virtual ICollection<Notification> Notification { get; set; } = new List<Notification>();

    [InverseProperty("User")]
    public virtual ICollection<PluginDataChannelEntry> PluginDataChannelEntry { get; set; } = new List<PluginDataChannelEntry>();

    [InverseProperty("User")]
    public virtual ICollection<Poll> Poll { get; set; } = new List<Poll>();

    [InverseProperty("User")]
    public virtual ICollection<PresPageCursor> PresPageCursor { get; set; } = new List<PresPageCursor>();

    [InverseProperty("User")]
    public virtual ICollection<PresPageWriters> PresPageWriters { get; set; } = new List<PresPageWriters>();

    [InverseProperty("User")]
    public virtual ICollection<SharedNotesRev> SharedNotesRev { get; set; } = new List<SharedNotesRev>();

    [InverseProperty("User")]
    public virtual ICollection<SharedNotesSession> SharedNotesSession { get; set; } = new List<SharedNotesSession>();

    [InverseProperty("User")]
    public virtual ICollection<UserCamera> UserCamera { get; set; } = new List<UserCamera>();

    [InverseProperty("User")]
    public virtual ICollection<UserConnectionStatusMetrics> UserConnectionStatusMetrics { get; set; } = new List<UserConnectionStatusMetrics>();

    [InverseProperty("User")]
    public virtual ICollection<UserMetadata> UserMetadata { get; set; } = new List<UserMetadata>();

    [InverseProperty("User")]
    public virtual ICollection<UserSessionToken> UserSessionToken { get; set; } = new List<UserSessionToken>();

    /// <summary>
    /// These single references are null until loaded or when no related row exists.
    /// UserBreakoutRoom uses this user's MeetingId and UserId as its own key, so there is at most
    /// one per user.
    /// </summary>
    [InverseProperty("User")]
    public virtual UserBreakoutRoom? UserBreakoutRoom { get; set; }

    [InverseProperty("User")]
    public virtual UserClientSettings? UserClientSettings { get; set; }

    [InverseProperty("User")]
    public virtual UserConnectionStatus? UserConnectionStatus { get; set; }

    [InverseProperty("User")]
    public virtual UserLivekit? UserLivekit { get; set; }

    [InverseProperty("User")]
    public virtual UserLockSettings? UserLockSettings { get; set; }

    /// <summary>
    /// This optional self-reference reuses MeetingId in its foreign key, so the referenced user
    /// always lies in the same meeting. It stays null whenever GuestStatusSetByModerator is null.
    /// </summary>
    [ForeignKey("MeetingId, GuestStatusSetByModerator")]
    [InverseProperty("InverseUserNavigation")]
    public virtual User? UserNavigation { get; set; }

    [InverseProperty("User")]
    public virtual UserTranscriptionError? UserTranscriptionError { get; set; }

    [InverseProperty("User")]
    public virtual UserVoice? UserVoice { get; set; }
}
