/*
 * Stores a Record as a MongoDB document, adding an ObjectId key that is written to the _id field.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb.Entity
{
    public class RecordEntity : Record
    {
        /// <summary>
        /// The BSON serializer builds instances through a parameterless constructor when it reads
        /// documents.
        /// </summary>
        public RecordEntity() { }
        [BsonElement("_id")]
        public ObjectId Id { get; set; }
    }
}
