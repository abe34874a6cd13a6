using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// GroupChat message Entity
    /// </summary>
    public class GroupChatMsgEntity
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [BsonElement("_id")]
        public string Id { get; set; }

        /// <summary>
        /// ChatId
        /// </summary>
        [BsonElement("chatId")]
        public string ChatId { get; set; }

        /// <summary>
        /// SecondId
        /// </summary>
        [BsonElement("id")]
        public string SecondId { get; set; }

        /// <summary>
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// Timestamp
        /// </summary>
        [BsonElement("timestamp")]
        public string Timestamp { get; set; }

        /// <summary>
        /// CorrelationId
        /// </summary>
        [BsonElement("correlationId")]
        public string CorrelationId { get; set; }

        /// <summary>
        /// Sender
        /// </summary>
        [BsonElement("sender")]
        public string Sender { get; set; }
        /// <summary>
        /// Color
        /// </summary>
        [BsonElement("color")]
        public string Color { get; set; }
        /// <summary>
        /// Message
        /// </summary>
        [BsonElement("message")]
        public string Message { get; set; }
        #endregion
    }
}
