/*
 * Aggregate counters for one recording, filled step by step during EventsData loading. Names
 * ending in Att count events or intervals; ModeratorsCount, ViewersCount and VoiceCount count
 * distinct participants.
 */
namespace Velvidor.Bbb.Events
{
    public class EventsStats
    {
        public int ModeratorsCount { get; set; }
        public int ModeratorsAtt { get; set; }
        public int ViewersCount { get; set; }
        public int ViewersAtt { get; set; }
        public int PollCount { get; set; }
        public int MessageCount { get; set; }
        public int CamCount { get; set; }
        public int ScreenCount { get; set; }
        public int VoiceCount { get; set; }
        public int VoiceAtt { get; set; }
        public int PresentationCount { get; set; }
    }
}
