/*
 * Data shapes for the detailed meeting view. MeetingDetails adds an attendee list and recording
 * settings to MeetingView. Attendee and MeetingRecordingView are plain property holders with no
 * logic.
 */
using System.Collections.Generic;

namespace Velvidor.Bbb
{
    /// <summary>A meeting with the users in it.</summary>
    public class MeetingDetails : MeetingView
    {
        /// <summary>
        /// Both properties start as null, because nothing here initializes them.
        /// </summary>
        public List<Attendee> Attendees { get; set; }
        public MeetingRecordingView RecordingProps { get; set; }
    }

    public class MeetingRecordingView
    {
        public bool Record { get; set; }
        public bool Recording { get; set; }
        public long Time { get; set; }
        public bool AutoStartRecording { get; set; }
        public bool AllowStartStopRecording { get; set; }
        public bool KeepEvents { get; set; }
    }

    public class Attendee
    {
        public string FullName { get; set; }
        public string UserId { get; set; }
        public string Role { get; set; }
        public string ClientType { get; set; }
        public string MeetingId { get; set; }
        public bool IsGuest { get; set; }
        public bool IsPresenter { get; set; }
        public bool HasVideo { get; set; }
        public bool HasJoinedVoice { get; set; }
        public bool IsListeningOnly { get; set; }
    }
}
