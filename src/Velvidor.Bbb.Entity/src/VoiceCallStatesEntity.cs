/*
 * Maps a MongoDB document that holds a call state string for a user in a meeting, along with
 * integer client session and voiceConf values, keyed by a string _id.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class VoiceCallStatesEntity
    {
        [BsonElement("_id")]
        public string Id { get; set; }

        [BsonElement("clientSession")]
        public int ClientSession { get; set; }

        [BsonElement("userId")]
        public string UserId { get; set; }

        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        [BsonElement("voiceConf")]
        public int VoiceConf { get; set; }

        [BsonElement("callState")]
        public string CallState { get; set; }
    }
}
