using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// Presentation
    /// </summary>
    public class PresentationEntity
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
        /// PodId
        /// </summary>
        [BsonElement("podId")]
        public string PodId { get; set; }

        /// <summary>
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }

        /// <summary>
        /// Conversion
        /// </summary>
        [BsonElement("conversion")]
        public Conversion Conversion { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [BsonElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Current
        /// </summary>
        [BsonElement("current")]
        public bool Current { get; set; }

        /// <summary>
        /// Pages
        /// </summary>
        [BsonElement("pages")]
        public Pages Pages { get; set; }
        #endregion
    }

    /// <summary>
    /// PresentationPodsEntity
    /// </summary>
    public class PresentationPodsEntity
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [BsonElement("_id")]

        public string Id { get; set; }

        /// <summary>
        /// PodId
        /// </summary>
        [BsonElement("podId")]
        public string PodId { get; set; }

        /// <summary>
        /// CurrentPresenterId
        /// </summary>
        [BsonElement("currentPresenterId")]
        public string CurrentPresenterId { get; set; }

        /// <summary>
        /// MeetingId
        /// </summary>
        [BsonElement("meetingId")]
        public string MeetingId { get; set; }
        #endregion
    }

    /// <summary>
    /// Conversion - Presentation
    /// </summary>
    public class Conversion
    {
        #region Properties
        /// <summary>
        /// Status
        /// </summary>
        [BsonElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// Error
        /// </summary>
        [BsonElement("error")]
        public bool Error { get; set; }

        /// <summary>
        /// Done
        /// </summary>
        [BsonElement("done")]
        public bool Done { get; set; }

        /// <summary>
        /// PagesCompleted
        /// </summary>
        [BsonElement("pagesCompleted")]
        public Int32 PagesCompleted { get; set; }

        /// <summary>
        /// NumPages
        /// </summary>
        [BsonElement("numPages")]
        public Int32 NumPages { get; set; }
        #endregion
    }

    /// <summary>
    /// Pages - Presentation
    /// </summary>
    public class Pages
    {
        #region Properties
        /// <summary>
        /// Id
        /// </summary>
        [BsonElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Num
        /// </summary>
        [BsonElement("num")]
        public Int32 Num { get; set; }

        /// <summary>
        /// ThumbUri
        /// </summary>
        [BsonElement("thumbUri")]
        public string ThumbUri { get; set; }

        /// <summary>
        /// SwfUri
        /// </summary>
        [BsonElement("swfUri")]
        public string swfUri { get; set; }

        /// <summary>
        /// TxtUri
        /// </summary>
        [BsonElement("txtUri")]
        public string txtUri { get; set; }

        /// <summary>
        /// SvgUri
        /// </summary>
        [BsonElement("svgUri")]
        public string svgUri { get; set; }

        /// <summary>
        /// Current
        /// </summary>
        [BsonElement("current")]
        public bool Current { get; set; }

        /// <summary>
        /// xOffset
        /// </summary>
        [BsonElement("xOffset")]
        public Int32 xOffset { get; set; }

        /// <summary>
        /// yOffset
        /// </summary>
        [BsonElement("yOffset")]
        public Int32 yOffset { get; set; }

        /// <summary>
        /// WidthRatio
        /// </summary>
        [BsonElement("widthRatio")]
        public Int32 widthRatio { get; set; }

        /// <summary>
        /// heightRatio
        /// </summary>
        [BsonElement("heightRatio")]
        public Int32 heightRatio { get; set; }
        #endregion
    }
}
