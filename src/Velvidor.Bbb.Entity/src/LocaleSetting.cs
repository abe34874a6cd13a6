using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;


namespace Velvidor.Bbb.Entity
{
    /// <summary>
    /// LocaleSetting
    /// </summary>
    public class LocaleSettingsEntity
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
        /// UserId
        /// </summary>
        [BsonElement("userId")]
        public string UserId { get; set; }

        /// <summary>
        /// Settings
        /// </summary>
        [BsonElement("settings")]
        public Settings Settings { get; set; }
        #endregion
    }

    /// <summary>
    /// Application
    /// </summary>
    public class Application
    {
        #region Properties

        /// <summary>
        /// Animations
        /// </summary>
        [BsonElement("animations")]
        public bool Animations { get; set; }

        /// <summary>
        /// ChatAudioAlerts
        /// </summary>
        [BsonElement("chatAudioAlerts")]
        public bool ChatAudioAlerts { get; set; }

        /// <summary>
        /// ChatPushAlerts
        /// </summary>
        [BsonElement("chatPushAlerts")]
        public bool ChatPushAlerts { get; set; }

        /// <summary>
        /// UserJoinAudioAlerts
        /// </summary>
        [BsonElement("userJoinAudioAlerts")]
        public bool UserJoinAudioAlerts { get; set; }

        /// <summary>
        /// UserJoinPushAlerts
        /// </summary>
        [BsonElement("userJoinPushAlerts")]
        public bool UserJoinPushAlerts { get; set; }

        /// <summary>
        /// FallbackLocale
        /// </summary>
        [BsonElement("fallbackLocale")]
        public string FallbackLocale { get; set; }

        /// <summary>
        /// OverrideLocale
        /// </summary>
        [BsonElement("overrideLocale")]
        public string OverrideLocale { get; set; }

        /// <summary>
        /// Locale
        /// </summary>
        [BsonElement("locale")]
        public string locale { get; set; }

        /// <summary>
        /// IsRTL
        /// </summary>
        [BsonElement("isRTL")]
        public bool isRTL { get; set; }
        #endregion
    }

    /// <summary>
    /// Audio
    /// </summary>
    public class Audio
    {
        #region Properties
        /// <summary>
        /// InputDeviceId
        /// </summary>
        [BsonElement("inputDeviceId")]
        public string InputDeviceId { get; set; }

        /// <summary>
        /// OutputDeviceId
        /// </summary>
        [BsonElement("outputDeviceId")]
        public string OutputDeviceId { get; set; }
        #endregion
    }

    /// <summary>
    /// DataSaving
    /// </summary>
    public class DataSaving
    {
        #region Properties
        /// <summary>
        /// ViewParticipantsWebcams
        /// </summary>
        [BsonElement("viewParticipantsWebcams")]
        public bool ViewParticipantsWebcams { get; set; }

        /// <summary>
        /// ViewScreenshare
        /// </summary>
        [BsonElement("viewScreenshare")]
        public bool ViewScreenshare { get; set; }
        #endregion
    }

    /// <summary>
    /// Settings
    /// </summary>
    public class Settings
    {
        #region Properties
        /// <summary>
        /// Application
        /// </summary>
        [BsonElement("application")]
        public Application Application { get; set; }

        /// <summary>
        /// Audio
        /// </summary>
        [BsonElement("audio")]
        public Audio Audio { get; set; }

        /// <summary>
        /// DataSaving
        /// </summary>
        [BsonElement("dataSaving")]
        public DataSaving DataSaving { get; set; }
        #endregion
    }
}
