/*
 * Maps a MongoDB document that holds a multiUser flag for one whiteboard in a meeting, keyed by a
 * string _id.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class WhiteboardMultiUserEntity
    {
        [BsonElement("_id")]
        public string Id { get; set; }

        [BsonElement("whiteboardId")]
        public string WhiteboardId { get; set; }

        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        [BsonElement("multiUser")]
        public bool MultiUser { get; set; }
    }
}
