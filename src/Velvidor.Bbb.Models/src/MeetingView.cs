/*
 * Flat view of one meeting's identifiers, timing, access details, live state, participant and
 * media counts, and recording settings. Times are held both as raw long values and as separate
 * date strings, and the class keeps no pair of them in step.
 */
namespace Velvidor.Bbb
{
    public class MeetingView
    {
        public string ExternalId { get; set; }
        public string MeetingId { get; set; }
        public string MeetingName { get; set; }

        public bool Ended { get; set; }
        public bool IsBreakout { get; set; }
        public long Duration { get; set; }
        public long TimeRemaining { get; set; }

        /// <summary>
        /// CreatedTime and CreatedDate are independent properties, so setting one does not update
        /// the other; the same holds for StartTime and StartDate.
        /// </summary>
        public long CreatedTime { get; set; }
        public string CreatedDate { get; set; }

        public long StartTime { get; set; }
        public string StartDate { get; set; }

        public long VoiceBridge { get; set; }

        public string DialNumber { get; set; }
        /// <summary>
        /// Attendee and moderator passwords are carried as plain strings on this view.
        /// </summary>
        public string AttendeePW { get; set; }
        public string ModeratorPW { get; set; }

        /// <summary>
        /// These live-state flags are separate from Ended above, and the class derives none of them
        /// from another.
        /// </summary>
        public bool Running { get; set; }
        public bool HasBeenForciblyEnded { get; set; }
        public bool HasUserJoined { get; set; }
        public bool Recording { get; set; }


        public int ParticipantCount { get; set; }
        public int ListenerCount { get; set; }
        public int VoiceCount { get; set; }
        public int VideoCount { get; set; }
        public int MaxUsers { get; set; }

        public int ModeratorsCount { get; set; }
        public int PresentationCount { get; set; }
        public int ScreenCount { get; set; }

        public int PollCount { get; set; }
        public int MessageCount { get; set; }

        /// <summary>
        /// These are independent settings booleans, distinct from the Recording state flag above.
        /// </summary>
        public bool Record { get; set; }
        public bool AutoStartRecording { get; set; }
        public bool AllowStartStopRecording { get; set; }
        public bool KeepEvents { get; set; }
    }
}
