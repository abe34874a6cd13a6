using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// Screenshare Entity
    /// </summary>
    public class ScreenshareEntity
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
        /// Screenshare
        /// </summary>
        [BsonElement("screenshare")]
        public Screenshare Screenshare { get; set; }
        #endregion
    }

    /// <summary>
    /// Screenshare child Class of Screenshare
    /// </summary>
    public class Screenshare
    {
        #region Properties
        
        /// <summary>
        /// VoiceConf
        /// </summary>
        [BsonElement("voiceConf")]
        public Int32 VoiceConf { get; set; }

        /// <summary>
        /// ScreenshareConf
        /// </summary>
        [BsonElement("screenshareConf")]
        public Int32 ScreenshareConf { get; set; }

        /// <summary>
        /// Stream
        /// </summary>
        [BsonElement("stream")]
        public string Stream { get; set; }

        /// <summary>
        /// VidWidth
        /// </summary>
        [BsonElement("vidWidth")]
        public Int32 vidWidth { get; set; }

        /// <summary>
        /// VidHeight
        /// </summary>
        [BsonElement("vidHeight")]
        public Int32 vidHeight { get; set; }

        /// <summary>
        /// Timestamp
        /// </summary>
        [BsonElement("timestamp")]
        public Int32 timestamp { get; set; }
        #endregion
    }
}
