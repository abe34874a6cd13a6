/*
 * Describes a meeting as read from BBB's XML replies with RestSharp. Properties marked
 * DeserializeAs take the element named in the attribute, and the rest are matched to elements by
 * their own names. The client namespace gets an empty subclass, so code there uses the same shape.
 */
using RestSharp.Deserializers;

namespace Velvidor.Bbb.ApiModels
{
    /// <summary>
    /// A meeting as BBB's API reports it, under the names of MeetingView. ExternalId is the caller's
    /// meetingID and MeetingId BBB's internalMeetingID; times are Unix milliseconds.
    /// </summary>
    public class Meeting
    {
        /// <summary>
        /// The element meetingID lands in ExternalId and internalMeetingID lands in MeetingId;
        /// swapping these names would mix up the two ids.
        /// </summary>
        [DeserializeAs(Name = "meetingID")]
        public string ExternalId { get; set; }
        [DeserializeAs(Name = "internalMeetingID")]
        public string MeetingId { get; set; }
        public string MeetingName { get; set; }

        public bool Ended { get; set; }
        public bool IsBreakout { get; set; }
        public bool Running { get; set; }
        public bool HasUserJoined { get; set; }

        public string AttendeePW { get; set; }
        public string ModeratorPW { get; set; }
        public string DialNumber { get; set; }
        public long VoiceBridge { get; set; }

        public long Duration { get; set; }
        public long TimeRemaining { get; set; }
        /// <summary>
        /// createTime is kept as a number in CreatedTime and createDate as text in CreatedDate, so
        /// both forms are available.
        /// </summary>
        [DeserializeAs(Name = "createTime")]
        public long CreatedTime { get; set; }
        [DeserializeAs(Name = "createDate")]
        public string CreatedDate { get; set; }
        public long StartTime { get; set; }
        public string StartDate { get; set; }

        public int ParticipantCount { get; set; }
        public int ListenerCount { get; set; }
        /// <summary>
        /// These counts take elements whose names differ from the property names.
        /// </summary>
        [DeserializeAs(Name = "voiceParticipantCount")]
        public int VoiceCount { get; set; }
        public int VideoCount { get; set; }
        [DeserializeAs(Name = "moderatorCount")]
        public int ModeratorsCount { get; set; }
        public int ScreenCount { get; set; }
        public int PresentationCount { get; set; }
        public int PollCount { get; set; }
        public int MessageCount { get; set; }
    }
}

namespace Velvidor.Bbb.ApiClient
{
    /// <summary>The meeting the client reads from BBB's replies.</summary>
    public class Meeting : ApiModels.Meeting
    {
    }
}
