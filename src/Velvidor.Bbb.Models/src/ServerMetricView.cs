/*
 * One metric sample for a server, extending DeviceMetric with the server's identity, a sample
 * date, check, save and send flags with a message, and meeting and recording counters. These
 * counters are copied as separate fields with the same names as those in MeetingMetrics and
 * RecordingMetrics, rather than held as those types.
 */
using System;

namespace Velvidor.Bbb
{
    public class ServerMetricView : DeviceMetric
    {
        public string MetricId { get; set; }

        public string ServerId { get; set; }
        public string ServerName { get; set; }

        /// <summary>
        /// MetricDate is a non-nullable DateTime, so an unset sample reads as DateTime.MinValue.
        /// </summary>
        public DateTime MetricDate { get; set; }

        /// <summary>
        /// The checked, saved and sent flags are independent booleans, and the class enforces no
        /// order between them.
        /// </summary>
        public bool MetricChecked { get; set; }
        public bool MetricSaved { get; set; }
        public string MetricMessage { get; set; }
        public bool MetricSended { get; set; }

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



        public int RecordTotal { get; set; }
        public int RecordEnded { get; set; }
        public int RecordRecorded { get; set; }
        public int RecordArchived { get; set; }
        public int RecordSanity { get; set; }
        public int RecordProcessing { get; set; }
        public int RecordProcessed { get; set; }
        public int RecordPublishing { get; set; }
        public int RecordPublished { get; set; }
        public int RecordUnpublished { get; set; }
        public int RecordDeleted { get; set; }
    }
}
