/*
 * Maps a MongoDB subdocument whose html5InstanceId element binds to a 64-bit long.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class SystemProps
    {
        [BsonElement("html5InstanceId")]
        public long Html5InstanceId { get; set; }
    }
}
