/*
 * Stores a ServerMetric as a MongoDB document, keyed by an ObjectId in the _id field.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using Velvidor.Bbb.Models;

namespace Velvidor.Bbb.Entity
{
    public class MetricEntity : ServerMetric
    {
        [BsonElement("_id")]
        public ObjectId Id { get; set; }
    }
}
