/*
 * Maps one MongoDB document describing a voice participant in a meeting. It covers caller
 * identity, mute, talking, listen-only and joined flags, the voice conference number, a color, and
 * start and end times. Each property is bound by BsonElement to its stored camelCase element name.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class VoiceUsersEntity
    {
        [BsonElement("_id")]
        public string Id { get; set; }

        /// <summary>
        /// This uses the same intId element name as UserEntity.
        /// </summary>
        [BsonElement("intId")]
        public string IntId { get; set; }

        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        [BsonElement("spoke")]
        public bool Spoke { get; set; }

        [BsonElement("voiceUserId")]
        public string VoiceUserId { get; set; }

        [BsonElement("callerName")]
        public string CallerName { get; set; }

        [BsonElement("callerNum")]
        public string CallerNum { get; set; }

        [BsonElement("muted")]
        public bool Muted { get; set; }

        [BsonElement("talking")]
        public bool Talking { get; set; }

        [BsonElement("callingWith")]
        public string CallingWith { get; set; }

        [BsonElement("listenOnly")]
        public bool ListenOnly { get; set; }

        /// <summary>
        /// voiceConf is an int here, as it is in VoiceCallStatesEntity.
        /// </summary>
        [BsonElement("voiceConf")]
        public int VoiceConf { get; set; }

        [BsonElement("joined")]
        public bool Joined { get; set; }

        [BsonElement("color")]
        public string Color { get; set; }

        /// <summary>
        /// Start and end times are stored as strings, so any ordering or arithmetic on them needs
        /// parsing first.
        /// </summary>
        [BsonElement("startTime")]
        public string StartTime { get; set; }

        [BsonElement("endTime")]
        public string EndTime { get; set; }
    }
}
