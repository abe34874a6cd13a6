using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// RecordMeeting Entity
    /// </summary>
    public class RecordMeetingsEntity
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
        /// Record
        /// </summary>
        [BsonElement("record")]
        public bool Record { get; set; }

        /// <summary>
        /// Recording
        /// </summary>
        [BsonElement("recording")]
        public bool Recording { get; set; }

        /// <summary>
        /// Time
        /// </summary>
        [BsonElement("time")]
        public Int64 Time { get; set; }

        /// <summary>
        /// AutoStartRecording
        /// </summary>
        [BsonElement("autoStartRecording")]
        public bool AutoStartRecording { get; set; }

        /// <summary>
        /// AllowStartStopRecording
        /// </summary>
        [BsonElement("allowStartStopRecording")]
        public bool AllowStartStopRecording { get; set; }

        /// <summary>
        /// KeepEvents
        /// </summary>
        [BsonElement("keepEvents")]
        public bool keepEvents { get; set; }
        #endregion
    }
}
