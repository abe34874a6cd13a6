/*
 * Maps the meeting table to an Entity Framework Core entity whose MeetingId is the key that the
 * related tables point back to. Column attributes map the scalar properties one column at a time.
 * Nullable value types such as bool? and int? let a column hold null as well as false or zero.
 * Collection navigations stand for tables with many rows per meeting, and single references stand
 * for tables keyed by the meeting id itself. Each InverseProperty names the navigation on the
 * other entity that forms the same relationship.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

/// <summary>
/// ExtId gets a plain index that is not unique, so lookups by external id use the index but two
/// meetings may hold the same value.
/// </summary>
[Table("meeting")]
[Index("ExtId", Name = "idx_meeting_extId")]
public class Meeting
{
    /// <summary>
    /// The key is capped at 100 characters, the same limit the dependent tables here put on their
    /// meetingId columns.
    /// </summary>
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    [Column("extId")]
    public string ExtId { get; set; }

    [Column("name")]
    public string Name { get; set; }

    [Column("isBreakout")]
    public bool? IsBreakout { get; set; }

    /// <summary>
    /// Stored as a PostgreSQL varchar array on the meeting row rather than as a child table, so the
    /// whole list is read and written together with the row.
    /// </summary>
    [Column("disabledFeatures", TypeName = "character varying[]")]
    public List<string> DisabledFeatures { get; set; }

    [Column("meetingCameraCap")]
    public int? MeetingCameraCap { get; set; }

    [Column("maxPinnedCameras")]
    public int? MaxPinnedCameras { get; set; }

    [Column("cameraBridge")]
    [StringLength(30)]
    public string CameraBridge { get; set; }

    [Column("screenShareBridge")]
    [StringLength(30)]
    public string ScreenShareBridge { get; set; }

    [Column("audioBridge")]
    [StringLength(30)]
    public string AudioBridge { get; set; }

    [Column("notifyRecordingIsOn")]
    public bool? NotifyRecordingIsOn { get; set; }

    [Column("presentationUploadExternalDescription")]
    public string PresentationUploadExternalDescription { get; set; }

    [Column("presentationUploadExternalUrl")]
    public string PresentationUploadExternalUrl { get; set; }

    [Column("learningDashboardAccessToken")]
    [StringLength(100)]
    public string LearningDashboardAccessToken { get; set; }

    [Column("loginUrl")]
    public string LoginUrl { get; set; }

    [Column("logoutUrl")]
    public string LogoutUrl { get; set; }

    [Column("customLogoUrl")]
    public string CustomLogoUrl { get; set; }

    [Column("customDarkLogoUrl")]
    public string CustomDarkLogoUrl { get; set; }

    [Column("bannerText")]
    public string BannerText { get; set; }

    [Column("bannerColor")]
    [StringLength(50)]
    public string BannerColor { get; set; }

    /// <summary>
    /// CreatedTime is a long and CreatedAt a DateTime, and nothing in this class derives one from
    /// the other, so code that sets one must also set the other if both are read.
    /// </summary>
    [Column("createdTime")]
    public long? CreatedTime { get; set; }

    [Column("durationInSeconds")]
    public int? DurationInSeconds { get; set; }

    [Column("endWhenNoModerator")]
    public bool? EndWhenNoModerator { get; set; }

    [Column("endWhenNoModeratorDelayInMinutes")]
    public int? EndWhenNoModeratorDelayInMinutes { get; set; }

    /// <summary>
    /// EndedAt, EndedReasonCode, EndedBy and Ended are independent nullable columns, and nothing
    /// here keeps them in step, so a reader should not assume Ended is true whenever EndedAt is
    /// set.
    /// </summary>
    [Column("endedAt")]
    public DateTime? EndedAt { get; set; }

    [Column("endedReasonCode")]
    [StringLength(200)]
    public string EndedReasonCode { get; set; }

    [Column("endedBy")]
    [StringLength(50)]
    public string EndedBy { get; set; }

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [Column("ended")]
    public bool? Ended { get; set; }

    /// <summary>
    /// Unlike the other collections, this one pairs with ParentMeeting on BreakoutRoom, so breakout
    /// rooms link to this meeting through that navigation and not through one named Meeting.
    /// </summary>
    [InverseProperty("ParentMeeting")]
    public virtual ICollection<BreakoutRoom> BreakoutRoom { get; set; } = new List<BreakoutRoom>();

    /// <summary>
    /// Collections start as empty lists, so children can be added to a new meeting without a null
    /// check. Being virtual lets a lazy-loading proxy override them when one is configured.
    /// </summary>
    [InverseProperty("Meeting")]
    public virtual ICollection<Caption> Caption { get; set; } = new List<Caption>();

    [InverseProperty("Meeting")]
    public virtual ICollection<CaptionLocale> CaptionLocale { get; set; } = new List<CaptionLocale>();

    [InverseProperty("Meeting")]
    public virtual ICollection<Chat> Chat { get; set; } = new List<Chat>();

    [InverseProperty("Meeting")]
    public virtual ICollection<ExternalVideo> ExternalVideo { get; set; } = new List<ExternalVideo>();

    [InverseProperty("Meeting")]
    public virtual Layout Layout { get; set; }

    [InverseProperty("Meeting")]
    public virtual ICollection<MeetingGroup> MeetingGroup { get; set; } = new List<MeetingGroup>();

    [InverseProperty("Meeting")]
    public virtual ICollection<MeetingMetadata> MeetingMetadata { get; set; } = new List<MeetingMetadata>();

    [InverseProperty("Meeting")]
    public virtual ICollection<MeetingRecording> MeetingRecording { get; set; } = new List<MeetingRecording>();

    /// <summary>
    /// MeetingBreakout, MeetingClientSettings, MeetingLockSettings, MeetingRecordingPolicies,
    /// MeetingUsersPolicies, MeetingVoice and MeetingWelcome each use meetingId as both key and
    /// foreign key, so the database holds at most one of each per meeting.
    /// </summary>
    [InverseProperty("Meeting")]
    public virtual MeetingBreakout MeetingBreakout { get; set; }

    [InverseProperty("Meeting")]
    public virtual MeetingClientSettings MeetingClientSettings { get; set; }

    [InverseProperty("Meeting")]
    public virtual MeetingLockSettings MeetingLockSettings { get; set; }

    [InverseProperty("Meeting")]
    public virtual MeetingRecordingPolicies MeetingRecordingPolicies { get; set; }

    [InverseProperty("Meeting")]
    public virtual MeetingUsersPolicies MeetingUsersPolicies { get; set; }

    [InverseProperty("Meeting")]
    public virtual MeetingVoice MeetingVoice { get; set; }

    [InverseProperty("Meeting")]
    public virtual MeetingWelcome MeetingWelcome { get; set; }

    [InverseProperty("Meeting")]
    public virtual ICollection<Notification> Notification { get; set; } = new List<Notification>();

    [InverseProperty("Meeting")]
    public virtual ICollection<Plugin> Plugin { get; set; } = new List<Plugin>();

    [InverseProperty("Meeting")]
    public virtual ICollection<PluginDataChannelEntry> PluginDataChannelEntry { get; set; } = new List<PluginDataChannelEntry>();

    [InverseProperty("Meeting")]
    public virtual ICollection<PresPresentation> PresPresentation { get; set; } = new List<PresPresentation>();

    [InverseProperty("Meeting")]
    public virtual ICollection<Screenshare> Screenshare { get; set; } = new List<Screenshare>();

    [InverseProperty("Meeting")]
    public virtual ICollection<SharedNotes> SharedNotes { get; set; } = new List<SharedNotes>();

    [InverseProperty("Meeting")]
    public virtual ICollection<SharedNotesRev> SharedNotesRev { get; set; } = new List<SharedNotesRev>();

    [InverseProperty("Meeting")]
    public virtual ICollection<SharedNotesSession> SharedNotesSession { get; set; } = new List<SharedNotesSession>();

    [InverseProperty("Meeting")]
    public virtual Timer Timer { get; set; }

    [InverseProperty("Meeting")]
    public virtual ICollection<User> User { get; set; } = new List<User>();
}
