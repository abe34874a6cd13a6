/*
 * One person in a recording, grouping all joins that share a UserKey. Durations are in seconds,
 * and the totals and counts are set by the EventsData load steps.
 */
namespace Velvidor.Bbb.Events
{
    using System.Collections.Generic;

    public class Participant 
    {
        public string UserKey { get; set; }
        public string Name { get; set; }

        public string FirstId { get; set; }

        public string FirstRole { get; set; }

        public int VoiceDuration { get; set; }

        public int Duration { get; set; }
        public int MessageCount { get; set; }

        public List<ParticipantJoin> Joins { get; set; }



    }
}
