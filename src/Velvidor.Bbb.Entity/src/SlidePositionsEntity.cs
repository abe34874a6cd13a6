/*
 * Maps one MongoDB document of slide position data for a meeting, pod and presentation. Each
 * property is bound to its stored element name by BsonElement. Renaming a C# property leaves the
 * stored field unchanged, but editing an attribute string stops existing documents from filling
 * that property.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class SlidePositionsEntity
    {
        [BsonElement("_id")]
        public string Id { get; set; }

        /// <summary>
        /// This maps a separate element named id, distinct from _id, because the document carries
        /// both.
        /// </summary>
        [BsonElement("id")]
        public string SecondId { get; set; }

        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        [BsonElement("podId")]
        public string PodId { get; set; }

        [BsonElement("presentationId")]
        public string PresentationId { get; set; }

        [BsonElement("width")]
        public int Width { get; set; }

        [BsonElement("height")]
        public int Height { get; set; }

        [BsonElement("x")]
        public int X { get; set; }

        [BsonElement("y")]
        public int Y { get; set; }

        [BsonElement("viewBoxWidth")]
        public int ViewBoxWidth { get; set; }

        [BsonElement("viewBoxHeight")]
        public int ViewBoxHeight { get; set; }

        [BsonElement("safe")]
        public bool Safe { get; set; }
    }
}
