/*
 * Plain data holders with no logic. One holds the recording list with its creation time and a
 * message. The other holds one recording's ids, a flag per processing step, meeting figures,
 * metadata and log lines.
 */
using System;
using System.Collections.Generic;

namespace Velvidor.Bbb.Models
{
    /// <summary>What RecordingManager knows of the published recordings (recording.json).</summary>
    public class RecordingData
    {
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// No initializer, so Records is null until assigned.
        /// </summary>
        public List<RecordData> Records { get; set; }
        public string Message { get; set; }
    }

    /// <summary>One published recording and the post-processing steps done on it.</summary>
    public class RecordData
    {
        public string RecordId { get; set; }
        public string Path { get; set; }
        public string State { get; set; }
        public bool Recorded { get; set; }
        public bool Archived { get; set; }
        public bool Sanity { get; set; }
        public bool Processed { get; set; }
        public bool Published { get; set; }
        public bool EventsCopy { get; set; }
        public bool LogsCopy { get; set; }
        public bool EventsCheck { get; set; }
        public bool MetaCheck { get; set; }
        public string Message { get; set; }
        public string EndType { get; set; }
        public string Name { get; set; }
        public string MeetingId { get; set; }
        public int ParticipantCount { get; set; }
        public int Participants { get; set; }
        /// <summary>
        /// Start, end and duration are nullable and stay null when unknown.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public double? Duration { get; set; }
        /// <summary>
        /// No initializer, so Metadata may be null.
        /// </summary>
        public Dictionary<string, string> Metadata { get; set; }
        /// <summary>
        /// Starts as an empty list, so lines can be added without a null check.
        /// </summary>
        public List<string> Logs { get; set; } = new List<string>();
    }
}
