using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;


namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// GroupChat Entity
    /// </summary>
    public class GroupChatEntity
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
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// name
        /// </summary>
        [BsonElement("name")]
        public string name { get; set; }

        /// <summary>
        /// CreatedBy
        /// </summary>
        [BsonElement("createdBy")]
        public string CreatedBy { get; set; }
        #endregion
    }
}
