/*
 * Maps one MongoDB document describing a slide of a presentation in a meeting pod, with its image,
 * thumb, swf, txt and svg URIs, its num, a current flag, its content text and a safe flag. Stored
 * names come only from the BsonElement strings.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class SlidesEntity
    {
        [BsonElement("_id")]
        public string Id { get; set; }

        /// <summary>
        /// As in SlidePositionsEntity, this maps the plain id element, not the _id key.
        /// </summary>
        [BsonElement("id")]
        public string SecondId { get; set; }

        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        [BsonElement("podId")]
        public string PodId { get; set; }

        [BsonElement("presentationId")]
        public string PresentationId { get; set; }

        [BsonElement("imageUri")]
        public string ImageUri { get; set; }

        [BsonElement("num")]
        public int Num { get; set; }

        [BsonElement("thumbUri")]
        public string ThumbUri { get; set; }

        /// <summary>
        /// These lowercase property names serialize the same as the others, because the attribute
        /// fixes the element name.
        /// </summary>
        [BsonElement("swfUri")]
        public string swfUri { get; set; }

        [BsonElement("txtUri")]
        public string txtUri { get; set; }

        [BsonElement("svgUri")]
        public string svgUri { get; set; }

        [BsonElement("current")]
        public bool Current { get; set; }

        [BsonElement("content")]
        public string Content { get; set; }

        [BsonElement("safe")]
        public bool Safe { get; set; }
    }
}
