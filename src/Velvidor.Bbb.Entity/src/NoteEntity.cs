using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;


namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// Notes Entity
    /// </summary>
    public class NoteEntity
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [BsonElement("_id")]
        public string Id { get; set; }

        /// <summary>
        /// NoteId
        /// </summary>
        [BsonElement("noteId")]
        public string NoteId { get; set; }

        /// <summary>
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// ReadOnlyNoteId
        /// </summary>
        [BsonElement("readOnlyNoteId")]
        public string ReadOnlyNoteId { get; set; }

        /// <summary>
        /// Revs
        /// </summary>
        [BsonElement("revs")]
        public string Revs { get; set; }
        #endregion
    }
}
