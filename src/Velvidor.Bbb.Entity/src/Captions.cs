using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// Captions entity
    /// </summary>
    public class CaptionsEntity
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>

        [BsonElement("_id")]
        public string Id { get; set; }

        /// <summary>
        /// PadId
        /// </summary>
        [BsonElement("padId")]
        public string PadId { get; set; }

        /// <summary>
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// OwnerId
        /// </summary>
        [BsonElement("ownerId")]
        public string OwnerId { get; set; }

        /// <summary>
        /// ReadOnlyPadId
        /// </summary>
        [BsonElement("readOnlyPadId")]
        public string ReadOnlyPadId { get; set; }

        /// <summary>
        /// Data
        /// </summary>
        [BsonElement("data")]
        public string Data { get; set; }

        /// <summary>
        /// Revs
        /// </summary>
        [BsonElement("revs")]
        public string Revs { get; set; }

        /// <summary>
        /// length
        /// </summary>
        [BsonElement("length")]
        public string length { get; set; }

        /// <summary>
        /// locale
        /// </summary>
        [BsonElement("locale")]
        public Locale locale { get; set; }
        #endregion
    }

    /// <summary>
    /// Locale
    /// </summary>
    public class Locale
    {
        #region Properties

        /// <summary>
        /// locale
        /// </summary>
        [BsonElement("locale")]
        public string locale { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [BsonElement("name")]
        public string Name { get; set; }
        #endregion
    }
}
