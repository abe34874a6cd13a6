using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Bbb.Entity

{
    /// <summary>
    /// Annotations entity
    /// </summary>
    public class AnnotationsEntity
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
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// WhiteboardId
        /// </summary>
        [BsonElement("whiteboardId")]
        public string WhiteboardId { get; set; }

        /// <summary>
        /// UserId
        /// </summary>
        [BsonElement("userId")]
        public string UserId { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [BsonElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// AnnotationType
        /// </summary>
        [BsonElement("annotationType")]
        public string AnnotationType { get; set; }

        /// <summary>
        /// wbId
        /// </summary>
        [BsonElement("wbId")]
        public string wbId { get; set; }

        /// <summary>
        /// Position
        /// </summary>
        [BsonElement("position")]
        public string Position { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        [BsonElement("version")]
        public string Version { get; set; }

        /// <summary>
        /// AnnotationInfo
        /// </summary>
        [BsonElement("annotationInfo")]
        public AnnotationInfo AnnotationInfo { get; set; }
        #endregion
    }

    /// <summary>
    /// AnnotationInfo
    /// </summary>
    public class AnnotationInfo
    {
        #region Properties
        /// <summary>
        /// NumResponders
        /// </summary>
        [BsonElement("numResponders")]
        public string NumResponders { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        [BsonElement("result")]
        public Result[] Result { get; set; }

        /// <summary>
        /// SecondId
        /// </summary>
        [BsonElement("id")]
        public string SecondId { get; set; }

        /// <summary>
        /// WhiteboardId
        /// </summary>
        [BsonElement("whiteboardId")]
        public string WhiteboardId { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [BsonElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [BsonElement("type")]
        public string Type { get; set; }
        #endregion
    }

    /// <summary>
    /// Result
    /// </summary>
    public class Result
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

        /// <summary>
        /// numVotes
        /// </summary>
        [BsonElement("numVotes")]
        public string numVotes { get; set; }
        #endregion
    }
}
