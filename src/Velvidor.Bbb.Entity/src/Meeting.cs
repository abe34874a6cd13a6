using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// Meeting Entity
    /// </summary>
    public class MeetingEntity
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [BsonElement("_id")]
        public string Id { get; set; }

        /// <summary>
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// MeetingEnded
        /// </summary>
        [BsonElement("meetingEnded")]
        public bool MeetingEnded { get; set; }

        /// <summary>
        /// PublishedPoll
        /// </summary>
        [BsonElement("publishedPoll")]
        public bool PublishedPoll { get; set; }

        /// <summary>
        /// MeetingProp
        /// </summary>
        [BsonElement("meetingProp")]
        public MeetingProp MeetingProp { get; set; }

        /// <summary>
        /// BreakoutProps
        /// </summary>
        [BsonElement("breakoutProps")]
        public BreakoutProps BreakoutProps { get; set; }

        /// <summary>
        /// DurationProps
        /// </summary>
        [BsonElement("durationProps")]
        public DurationProps DurationProps { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [BsonElement("password")]
        public Password Password { get; set; }

        /// <summary>
        /// WelcomeProp
        /// </summary>
        [BsonElement("welcomeProp")]
        public WelcomeProp WelcomeProp { get; set; }

        /// <summary>
        /// VoiceProp
        /// </summary>
        [BsonElement("voiceProp")]
        public VoiceProp VoiceProp { get; set; }

        /// <summary>
        /// UsersProp
        /// </summary>
        [BsonElement("usersProp")]
        public UsersProp UsersProp { get; set; }

        /// <summary>
        /// MetadataProp
        /// </summary>
        [BsonElement("metadataProp")]
        public MetadataProp MetadataProp { get; set; }

        /// <summary>
        /// ScreenshareProps
        /// </summary>
        [BsonElement("screenshareProps")]
        public ScreenshareProps ScreenshareProps { get; set; }

        /// <summary>
        /// LockSettingsProps
        /// </summary>
        [BsonElement("lockSettingsProps")]
        public LockSettingsProps LockSettingsProps { get; set; }

        /// <summary>
        /// ExternalVideoUrl
        /// </summary>
        [BsonElement("externalVideoUrl")]
        public string ExternalVideoUrl { get; set; }
        #endregion
    }

    /// <summary>
    /// Breakout props
    /// </summary>
    public class BreakoutProps
    {
        #region Properties
        /// <summary>
        /// ParentId
        /// </summary>
        [BsonElement("parentId")]
        public string ParentId { get; set; }

        /// <summary>
        /// Sequence
        /// </summary>
        [BsonElement("sequence")]
        public Int64 Sequence { get; set; }

        /// <summary>
        /// FreeJoin
        /// </summary>
        [BsonElement("freeJoin")]
        public bool FreeJoin { get; set; }

        /// <summary>
        /// BreakoutRooms
        /// </summary>
        [BsonElement("breakoutRooms")]
        public List<object> BreakoutRooms { get; set; }

        /// <summary>
        /// Enabled
        /// </summary>
        [BsonElement("enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Record
        /// </summary>
        [BsonElement("record")]
        public bool Record { get; set; }

        /// <summary>
        /// PrivateChatEnabled
        /// </summary>
        [BsonElement("privateChatEnabled")]
        public bool PrivateChatEnabled { get; set; }
        #endregion
    }

    /// <summary>
    /// DurationProps
    /// </summary>
    public class DurationProps
    {
        #region Properties
        /// <summary>
        /// Duration
        /// </summary>
        [BsonElement("duration")]
        public Int64 Duration { get; set; }


        /// <summary>
        /// CreatedTime
        /// </summary>
        [BsonElement("createdTime")]
        public Int64 CreatedTime { get; set; }

        /// <summary>
        /// CreatedDate
        /// </summary>
        [BsonElement("createdDate")]
        public string CreatedDate { get; set; }

        /// <summary>
        /// MaxInactivityTimeoutMinutes
        /// </summary>
        [BsonElement("maxInactivityTimeoutMinutes")]
        public Int64 MaxInactivityTimeoutMinutes { get; set; }

        /// <summary>
        /// WarnMinutesBeforeMax
        /// </summary>
        [BsonElement("warnMinutesBeforeMax")]
        public Int64 WarnMinutesBeforeMax { get; set; }

        /// <summary>
        /// MeetingExpireIfNoUserJoinedInMinutes
        /// </summary>
        [BsonElement("meetingExpireIfNoUserJoinedInMinutes")]
        public Int64 MeetingExpireIfNoUserJoinedInMinutes { get; set; }

        /// <summary>
        /// MeetingExpireWhenLastUserLeftInMinutes
        /// </summary>
        [BsonElement("meetingExpireWhenLastUserLeftInMinutes")]
        public Int64 MeetingExpireWhenLastUserLeftInMinutes { get; set; }

        /// <summary>
        /// UserInactivityInspectTimerInMinutes
        /// </summary>
        [BsonElement("userInactivityInspectTimerInMinutes")]
        public Int64 UserInactivityInspectTimerInMinutes { get; set; }

        /// <summary>
        /// UserInactivityThresholdInMinutes
        /// </summary>
        [BsonElement("userInactivityThresholdInMinutes")]
        public Int64 UserInactivityThresholdInMinutes { get; set; }

        /// <summary>
        /// UserActivitySignResponseDelayInMinutes
        /// </summary>
        [BsonElement("userActivitySignResponseDelayInMinutes")]
        public Int64 UserActivitySignResponseDelayInMinutes { get; set; }

        /// <summary>
        /// TimeRemaining
        /// </summary>
        [BsonElement("timeRemaining")]
        public Int64 TimeRemaining { get; set; }
        #endregion
    }


    /// <summary>
    /// LockSettings
    /// </summary>
    public class LockSettingsProps
    {
        #region Properties
        
        /// <summary>
        /// DisableCam
        /// </summary>
        [BsonElement("disableCam")]
        public bool DisableCam { get; set; }

        /// <summary>
        /// DisableMic
        /// </summary>
        [BsonElement("disableMic")]
        public bool DisableMic { get; set; }

        /// <summary>
        /// DisablePrivateChat
        /// </summary>
        [BsonElement("disablePrivateChat")]
        public bool DisablePrivateChat { get; set; }

        /// <summary>
        /// DisablePublicChat
        /// </summary>
        [BsonElement("disablePublicChat")]
        public bool DisablePublicChat { get; set; }

        /// <summary>
        /// DisableNote
        /// </summary>
        [BsonElement("disableNote")]
        public bool DisableNote { get; set; }

        /// <summary>
        /// HideUserList
        /// </summary>
        [BsonElement("hideUserList")]
        public bool HideUserList { get; set; }

        /// <summary>
        /// LockedLayout
        /// </summary>
        [BsonElement("lockedLayout")]
        public bool LockedLayout { get; set; }

        /// <summary>
        /// LockOnJoin
        /// </summary>
        [BsonElement("lockOnJoin")]
        public bool LockOnJoin { get; set; }

        /// <summary>
        /// LockOnJoinConfigurable
        /// </summary>
        [BsonElement("lockOnJoinConfigurable")]
        public bool LockOnJoinConfigurable { get; set; }

        /// <summary>
        /// SetBy
        /// </summary>
        [BsonElement("setBy")]
        public string SetBy { get; set; }
        #endregion
    }

    /// <summary>
    /// MeetingProp
    /// </summary>
    public class MeetingProp
    {
        #region Properties
        
        /// <summary>
        /// Name
        /// </summary>
        [BsonElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// ExtId
        /// </summary>
        [BsonElement("extId")]
        public string ExtId { get; set; }

        /// <summary>
        /// IntId
        /// </summary>
        [BsonElement("intId")]
        public string IntId { get; set; }

        /// <summary>
        /// IsBreakout
        /// </summary>
        [BsonElement("isBreakout")]
        public bool IsBreakout { get; set; }
        #endregion
    }

    /// <summary>
    /// Metadata
    /// </summary>
    public class Metadata
    {
        #region Properties
        
        /// <summary>
        /// CUName
        /// </summary>
        [BsonElement("cuname")]
        public string CUName { get; set; }

        /// <summary>
        /// BbbRecordingReadyUrl
        /// </summary>
        [BsonElement("bbb-recording-ready-url")]
        public Uri BbbRecordingReadyUrl { get; set; }

        /// <summary>
        /// CourseName
        /// </summary>
        [BsonElement("coursename")]
        public string CourseName { get; set; }

        /// <summary>
        /// CompanyName
        /// </summary>
        [BsonElement("companyname")]
        public string CompanyName { get; set; }

        /// <summary>
        /// EndCallbackUrl
        /// </summary>
        [BsonElement("endcallbackurl")]
        public Uri EndCallbackUrl { get; set; }

        /// <summary>
        /// CompanyId
        /// </summary>
        [BsonElement("companyid")]
        public Int32 CompanyId { get; set; }

        /// <summary>
        /// CUId
        /// </summary>
        [BsonElement("cuid")]
        public Int32 CUId { get; set; }

        /// <summary>
        /// CDate
        /// </summary>
        [BsonElement("cdate")]
        public string CDate { get; set; }

        /// <summary>
        /// CourseId
        /// </summary>
        [BsonElement("courseid")]
        public Int32 CourseId { get; set; }

        /// <summary>
        /// VClassId
        /// </summary>
        [BsonElement("vclassid")]
        public Int32 VClassId { get; set; }
        #endregion
    }

    /// <summary>
    /// MetadataProp
    /// </summary>
    public class MetadataProp
    {
        #region Properties
        /// <summary>
        /// Metadata
        /// </summary>
        [BsonElement("metadata")]
        public Metadata Metadata { get; set; }
        #endregion
    }

    /// <summary>
    /// Password
    /// </summary>
    public class Password
    {
        #region Properties
        /// <summary>
        /// ModeratorPass
        /// </summary>
        [BsonElement("moderatorPass")]
        public string ModeratorPass { get; set; }

        /// <summary>
        /// ViewerPass
        /// </summary>
        [BsonElement("viewerPass")]
        public string ViewerPass { get; set; }
        #endregion
    }

    /// <summary>
    /// ScreenshareProps
    /// </summary>
    public class ScreenshareProps
    {
        #region Properties
        /// <summary>
        /// ScreenshareConf
        /// </summary>
        [BsonElement("screenshareConf")]
        public string ScreenshareConf { get; set; }

        
        /// <summary>
        /// Stored as a plain string under "red5ScreenshareIp", so the value is not checked as an
        /// address when read or written. If a document lacks this element, the property stays null.
        /// The stored name comes from the attribute, not the property name, so the property can be
        /// renamed freely. Changing the attribute text would leave existing documents' values
        /// unread.
        /// </summary>
        [BsonElement("red5ScreenshareIp")]
        public string Red5ScreenshareIp { get; set; }

        
        /// <summary>
        /// Stored as a plain string under "red5ScreenshareApp", next to the IP and ScreenshareConf
        /// in the same "screenshareProps" subdocument of a meeting. If the element is missing, the
        /// property stays null. As with the IP, the attribute text must match the stored element
        /// name exactly, including case, for the value to load.
        /// </summary>
        [BsonElement("red5ScreenshareApp")]
        public string Red5ScreenshareApp { get; set; }
        #endregion
    }

    /// <summary>
    /// UsersProp
    /// </summary>
    public class UsersProp
    {
        #region Properties
        /// <summary>
        /// MaxUsers
        /// </summary>
        [BsonElement("maxUsers")]
        public Int64 MaxUsers { get; set; }

        /// <summary>
        /// WebcamsOnlyForModerator
        /// </summary>
        [BsonElement("webcamsOnlyForModerator")]
        public bool WebcamsOnlyForModerator { get; set; }

        /// <summary>
        /// GuestPolicy
        /// </summary>
        [BsonElement("guestPolicy")]
        public string GuestPolicy { get; set; }

        /// <summary>
        /// AllowModsToUnmuteUsers
        /// </summary>
        [BsonElement("allowModsToUnmuteUsers")]
        public bool AllowModsToUnmuteUsers { get; set; }
        #endregion
    }

    /// <summary>
    /// VoiceProp
    /// </summary>
    public class VoiceProp
    {
        #region Properties
        
        /// <summary>
        /// TelVoice
        /// </summary>
        [BsonElement("telVoice")]
        public Int64 TelVoice { get; set; }

        /// <summary>
        /// VoiceConf
        /// </summary>
        [BsonElement("voiceConf")]
        public Int64 VoiceConf { get; set; }

        /// <summary>
        /// DialNumber
        /// </summary>
        [BsonElement("dialNumber")]
        public string DialNumber { get; set; }

        /// <summary>
        /// MuteOnStart
        /// </summary>
        [BsonElement("muteOnStart")]
        public bool MuteOnStart { get; set; }
        #endregion
    }

    /// <summary>
    /// WelcomeProp
    /// </summary>
    public class WelcomeProp
    {
        #region Properties
        /// <summary>
        /// WelcomeMsgTemplate
        /// </summary>
        [BsonElement("welcomeMsgTemplate")]
        public string WelcomeMsgTemplate { get; set; }

        /// <summary>
        /// WelcomeMsg
        /// </summary>
        [BsonElement("welcomeMsg")]
        public string WelcomeMsg { get; set; }

        /// <summary>
        /// ModOnlyMessage
        /// </summary>
        [BsonElement("modOnlyMessage")]
        public string ModOnlyMessage { get; set; }
        #endregion
    }
}
