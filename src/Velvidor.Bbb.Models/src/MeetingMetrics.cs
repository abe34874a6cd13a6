/*
 * Integer counters for meeting activity, from meeting and participant totals to moderator, viewer,
 * media, poll and message counts. Each starts at zero, and nothing here requires the role counts
 * to add up to ParticipantCount.
 */
namespace Velvidor.Bbb
{
    public class MeetingMetrics
    {
        public int MeetingCount { get; set; }
        public int ParticipantCount { get; set; }
        public int ModeratorCount { get; set; }
        public int ViewerCount { get; set; }
        public int VideoCount { get; set; }
        public int ScreenCount { get; set; }
        public int VoiceCount { get; set; }
        public int PresentationCount { get; set; }
        public int PollCount { get; set; }
        public int MessageCount { get; set; }
    }
}
