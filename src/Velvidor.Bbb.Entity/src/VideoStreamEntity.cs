/*
 * Maps a MongoDB document that ties a user in a meeting to a stream string, keyed by a string _id.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class VideoStreamEntity
    {

        [BsonElement("_id")]
        public string Id { get; set; }

        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        [BsonElement("userId")]
        public string UserId { get; set; }

        [BsonElement("stream")]
        public string Stream { get; set; }
    }
}
