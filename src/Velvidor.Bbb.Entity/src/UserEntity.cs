/*
 * Maps one MongoDB document describing a user in a meeting, covering identifiers, session and
 * connection state, role and guest flags, display attributes and media status. Each property is
 * bound by BsonElement to a fixed camelCase element name, so the stored names come from the
 * attribute strings, whatever the C# casing.
 */
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity
{
    public class UserEntity
    {
        /// <summary>
        /// This key is a string, as in the other meeting collections here. Only MetricEntity and
        /// RecordEntity use ObjectId keys.
        /// </summary>
        [BsonElement("_id")]
        public string Id { get; set; }

        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// userId is its own element, distinct from _id, so filters on it must name userId.
        /// </summary>
        [BsonElement("userId")]
        public string UserId { get; set; }

        [BsonElement("authToken")]
        public string authToken { get; set; }

        [BsonElement("clientType")]
        public string clientType { get; set; }

        [BsonElement("validated")]
        public bool validated { get; set; }

        [BsonElement("connectionId")]
        public string ConnectionId { get; set; }

        [BsonElement("approved")]
        public bool Approved { get; set; }

        [BsonElement("loginTime")]
        public long LoginTime { get; set; }

        [BsonElement("inactivityCheck")]
        public bool InactivityCheck { get; set; }

        [BsonElement("connectionStatus")]
        public string ConnectionStatus { get; set; }

        [BsonElement("sortName")]
        public string SortName { get; set; }

        [BsonElement("color")]
        public string Color { get; set; }

        [BsonElement("effectiveConnectionType")]
        public bool EffectiveConnectionType { get; set; }

        [BsonElement("responseDelay")]
        public int ResponseDelay { get; set; }

        [BsonElement("loggedOut")]
        public bool LoggedOut { get; set; }

        [BsonElement("intId")]
        public string IntId { get; set; }

        [BsonElement("extId")]
        public string ExtId { get; set; }

        [BsonElement("name")]
        public string Name { get; set; }

        [BsonElement("role")]
        public string Role { get; set; }

        [BsonElement("guest")]
        public bool Guest { get; set; }

        [BsonElement("authed")]
        public bool Authed { get; set; }

        [BsonElement("guestStatus")]
        public string GuestStatus { get; set; }

        [BsonElement("emoji")]
        public string Emoji { get; set; }

        [BsonElement("presenter")]
        public bool Presenter { get; set; }

        [BsonElement("locked")]
        public bool Locked { get; set; }

        [BsonElement("avatar")]
        public string Avatar { get; set; }

        /// <summary>
        /// LoginTime and LastPing are long, so they hold 64-bit values. Narrowing either to int
        /// would not fit stored values beyond the int range.
        /// </summary>
        [BsonElement("lastPing")]
        public long LastPing { get; set; }

        [BsonElement("hasVideo")]
        public bool HasVideo { get; set; }

        [BsonElement("isListeningOnly")]
        public bool IsListeningOnly { get; set; }

        [BsonElement("hasVoice")]
        public bool HasVoice { get; set; }
    }
}
