/*
 * Stores a ServerInfo as a MongoDB document keyed by a string _id rather than an ObjectId.
 */
using MongoDB.Bson.Serialization.Attributes;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb.Entity
{
    public class ServerEntity : ServerInfo
    {
        [BsonElement("_id")]
        public string Id { get; set; }
    }
}
