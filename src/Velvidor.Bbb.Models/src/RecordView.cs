/*
 * Read model for a recording that carries its overall state and per-stage statuses, processing
 * flags, identity and timing, metadata, logs and transfer details. The constructor creates only
 * the Logs list, and every other field starts at its default value.
 */
using System;
using System.Collections.Generic;

namespace Velvidor.Bbb
{
    public class RecordView
    {
        public RecordView()
        {
            // Logs starts as an empty list, so callers can append to it without a null check.
            Logs = new List<string>();
        }

        public RecordState State { get; set; }
        public StateStatus Status{ get; set; }
        public StateStatus Ended { get; set; }
        public StateStatus Recorded { get; set; }
        public StateStatus Archived { get; set; }
        public StateStatus Sanity { get; set; }
        public StateStatus Processed { get; set; }
        public StateStatus Published { get; set; }

        public bool StateChanged { get; set; }
        public bool LogsCopy { get; set; }
        public bool MetaCheck { get; set; }
        public bool EventsChecked { get; set; }
        public bool EventsExist { get; set; }
        public bool EventsCopy { get;set; }
 
        /// <summary>
        /// For strings, = default! leaves the value null while suppressing nullable warnings, so
        /// these non-nullable strings can still be null until they are assigned.
        /// </summary>
        public string Message { get; set; } = default!;
        public string Path { get; set; } = default!;
        public string BbbVersion { get; set; } = default!;

        public string RecordId { get; set; } = default!;
        public string MeetingId { get; set; } = default!;
        public string Name { get; set; } = default!;
        public bool Breakout { get; set; } = default!;
        /// <summary>
        /// Participants and ParticipantCount are separate integers, and neither is derived from the
        /// other.
        /// </summary>
        public int Participants { get; set; } = default!;
        public int ParticipantCount { get; set; } = default!;
        public DateTime? StartDate { get; set; } = default!;
        public DateTime? EndDate { get; set; } = default!;
        public string? EndType { get; set; } = default!;
        /// <summary>
        /// Duration is a nullable double, unlike the integer DurationInSeconds on RecordEdit.
        /// </summary>
        public double? Duration { get; set; } = default!;

        /// <summary>
        /// Metadata has no initialiser and stays null until assigned, so callers must create the
        /// dictionary before adding entries.
        /// </summary>
        public Dictionary<string, string> Metadata { get; set; }
        public List<string> Logs { get; set; }

        public bool RawDeleted { get; set; } = default!;
        public bool PublishedDeleted { get; set; } = default!;

        public bool Transfered { get; set; }
        public string TransferedUrl { get; set; }
        public DateTime? TransferDate { get; set; }
    }
}
