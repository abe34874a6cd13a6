using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.Xml.Serialization;

namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// Poll Entity
    /// </summary>
    public class PollsEntity
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [BsonElement("_id")]

        public string Id { get; set; }

        /// <summary>
        /// SecondId
        /// </summary>
        [BsonElement("id")]
        public string SecondId { get; set; }

        /// <summary>
        /// Requester
        /// </summary>
        [BsonElement("requester")]
        public string Requester { get; set; }

        /// <summary>
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        ///Answers
        /// </summary>
        [BsonElement("answers")]
        public Answers Answers { get; set; }
        #endregion
    }

    /// <summary>
    /// Poll - Answers
    /// </summary>
    public class Answers
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [BsonElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Key
        /// </summary>
        [BsonElement("key")]
        public string Key { get; set; }
        #endregion
    }
}
