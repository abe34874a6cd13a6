/*
 * Holds a set of server properties as public settable fields with no validation or defaults. Text
 * fields stay null and numbers stay 0 until assigned. Names keep their exact spelling, including
 * mixed and upper case.
 */
namespace Velvidor.Bbb.Api
{
    public class bigbluebuttonproperties
    {
        /// <summary>
        /// Directory and executable settings are kept as raw strings, so nothing here checks that
        /// the paths exist.
        /// </summary>
        public string appLogLevel { get; set; }
        public string presentationDir { get; set; }
        public string swfToolsDir { get; set; }
        public string imageMagickDir { get; set; }
        public string fontsDir { get; set; }
        public string presCheckExec { get; set; }
        /// <summary>
        /// Flag-like values such as this one are strings, so any text is accepted and nothing is
        /// parsed to bool.
        /// </summary>
        public string skipOfficePrecheck { get; set; }

        /// <summary>
        /// Upper-case names are kept exactly as written.
        /// </summary>
        public string BLANK_SLIDE { get; set; }
        public string BLANK_PRESENTATION { get; set; }
        public string BLANK_THUMBNAIL { get; set; }
        public string BLANK_PNG { get; set; }
        public string BLANK_SVG { get; set; }

        /// <summary>
        /// Size, count and threshold values are int, so a value beyond the int range cannot be
        /// held.
        /// </summary>
        public int maxConversionTime { get; set; }
        public int maxNumPages { get; set; }
        public int maxFileSizeUpload { get; set; }
        public int MAX_SWF_FILE_SIZE { get; set; }
        public int placementsThreshold { get; set; }
        public int imageTagThreshold { get; set; }
        public int defineTextThreshold { get; set; }
        public int numConversionThreads { get; set; }
        public int numFileProcessorThreads { get; set; }
        public string swfSlidesRequired { get; set; }
        public string svgImagesRequired { get; set; }
        public string generatePngs { get; set; }
        public int pngSlideWidth { get; set; }

        /// <summary>
        /// Numeric defaults for new meetings, including a dial access number held as int rather
        /// than text.
        /// </summary>
        public int defaultNumDigitsForTelVoice { get; set; }
        public int maxImageSize { get; set; }
        public int bigPdfSize { get; set; }
        public int maxBigPdfPageSize { get; set; }
        public int defaultDialAccessNumber { get; set; }
        public string defaultGuestPolicy { get; set; }
        public string defaultWelcomeMessage { get; set; }
        public string defaultWelcomeMessageFooter { get; set; }
        public int defaultMaxUsers { get; set; }
        public int defaultMeetingDuration { get; set; }

        /// <summary>
        /// Minute-based timers are stored as whole numbers.
        /// </summary>
        public int maxInactivityTimeoutMinutes { get; set; }
        public int clientLogoutTimerInMinutes { get; set; }
        public int warnMinutesBeforeMax { get; set; }
        public int meetingExpireIfNoUserJoinedInMinutes { get; set; }
        public int meetingExpireWhenLastUserLeftInMinutes { get; set; }
        public int userInactivityInspectTimerInMinutes { get; set; }
        public int userInactivityThresholdInMinutes { get; set; }
        public int userActivitySignResponseDelayInMinutes { get; set; }

        /// <summary>
        /// Recording and permission switches are strings, like the other flags.
        /// </summary>
        public string disableRecordingDefault { get; set; }
        public string autoStartRecording { get; set; }
        public string allowStartStopRecording { get; set; }
        public string webcamsOnlyForModerator { get; set; }
        public string muteOnStart { get; set; }
        public string allowModsToUnmuteUsers { get; set; }
        public string keepEvents { get; set; }

        /// <summary>
        /// URLs are unvalidated strings.
        /// </summary>
        public string bigbluebuttonwebserverURL { get; set; }
        public string bigbluebuttonweblogoutURL { get; set; }
        public string defaultClientUrl { get; set; }
        public string allowRequestsWithoutSession { get; set; }
        public string attendeesJoinViaHTML5Client { get; set; }
        public string moderatorsJoinViaHTML5Client { get; set; }
        public string html5ClientUrl { get; set; }

        public string defaultGuestWaitURL { get; set; }
        public string defaultAvatarURL { get; set; }
        public string defaultConfigURL { get; set; }

        public string apiVersion { get; set; }
        /// <summary>
        /// Kept as a plain string, with no masking or encoding applied here.
        /// </summary>
        public string securitySalt { get; set; }
        public string recordStatusDir { get; set; }
        public string redisHost { get; set; }
        /// <summary>
        /// Port and expiry are strings, not numbers, so any text is accepted.
        /// </summary>
        public string redisPort { get; set; }
        public string redisPassword { get; set; }
        public string redisKeyExpiry { get; set; }

        public string publishedDir { get; set; }
        public string unpublishedDir { get; set; }
        public string configDir { get; set; }
        public string serviceEnabled { get; set; }
        public string testVoiceBridge { get; set; }
        public string testConferenceMock { get; set; }
        /// <summary>
        /// Several names run words together as written and are used as they stand.
        /// </summary>
        public string beanspresentationServicetestConferenceMock { get; set; }
        public string beanspresentationServicetestRoomMock { get; set; }
        public string beanspresentationServicetestPresentationName { get; set; }
        public string beanspresentationServicetestUploadedPresentation { get; set; }
        public string beanspresentationServicedefaultUploadedPresentation { get; set; }
        public string presentationBaseURL { get; set; }
        public string beanspresentationServicepresentationBaseUrl { get; set; }
        public string beanspresentationServicepresentationDir { get; set; }
        public string accessControlAllowOrigin { get; set; }
        public string checkBBBServerEvery { get; set; }

        public string screenshareRtmpServer { get; set; }
        public string screenshareRtmpBroadcastApp { get; set; }
        public string screenshareConfSuffix { get; set; }

        public string breakoutRoomsEnabled { get; set; }
        public string breakoutRoomsRecord { get; set; }
        public string breakoutRoomsPrivateChatEnabled { get; set; }

        /// <summary>
        /// Lock settings form another group of string flags.
        /// </summary>
        public string lockSettingsDisableCam { get; set; }
        public string lockSettingsDisableMic { get; set; }
        public string lockSettingsDisablePrivateChat { get; set; }
        public string lockSettingsDisablePublicChat { get; set; }
        public string lockSettingsDisableNote { get; set; }
        public string lockSettingsHideUserList { get; set; }
        public string lockSettingsLockedLayout { get; set; }
        public string lockSettingsLockOnJoin { get; set; }
        public string lockSettingsLockOnJoinConfigurable { get; set; }

        public string allowDuplicateExtUserid { get; set; }
        public string defaultTextTrackUrl { get; set; }
    }

    
}
