/*
 * Per-tenant option set for the tenancy framework, derived from TenancyOption, with the name fixed
 * to "Bbb" and IsClientBase false. It is a plain property bag with no logic of its own. Property
 * initializers and the constructor together supply the defaults, and any later assignment through
 * the setters replaces them.
 */
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Live.Bbb
{
    public class BbbOptions : TenancyOption
    {
        /// <summary>
        /// Both overrides return constants, so every instance reports the same name and the same
        /// IsClientBase value.
        /// </summary>
        public override string Name => "Bbb";
        public override bool IsClientBase => false;

        public bool AlwaysLive { get; set; }
        public bool LiveEnable { get; set; }
        public bool MeetingRenew { get; set; }
        /// <summary>
        /// Nullable, so an unset value (null) stays distinct from an explicit zero.
        /// </summary>
        public int? ParticipantsMax { get; set; }
        public int BeforeStartTime { get; set; }
        public int AfterEndTime { get; set; }
        public int DurationExtend { get; set; }
        public string WelcomeMessage { get; set; }
        public string WelcomeMessageFooter { get; set; }
        public string ModeratorOnlyMessage { get; set; }
        public string Logo { get; set; }
        public string BannerText { get; set; }
        public string BannerColor { get; set; }
        public string Copyright { get; set; }
        /// <summary>
        /// True from the initializer, and the constructor leaves it alone, so a new instance starts
        /// with true.
        /// </summary>
        public bool StudentWait { get; set; } = true;
        /// <summary>
        /// These nullable flags can stay null, which is distinct from an explicit false; the
        /// constructor sets only WebcamsOnlyForModerator, MuteOnStart and AllowModsToUnmuteUsers
        /// among them.
        /// </summary>
        public bool? WebcamsOnlyForModerator { get; set; }
        public bool? MuteOnStart { get; set; }
        public bool? AllowModsToUnmuteUsers { get; set; }
        public bool? LockSettingsDisableCam { get; set; }
        public bool? LockSettingsDisableMic { get; set; }
        public bool? LockSettingsDisablePrivateChat { get; set; }
        public bool? LockSettingsDisablePublicChat { get; set; }
        public bool? LockSettingsDisableNote { get; set; }
        public bool? LockSettingsLockedLayout { get; set; }
        public bool? LockSettingsLockOnJoin { get; set; }
        public bool? LockSettingsLockOnJoinConfigurable { get; set; }
        public string GuestPolicy { get; set; }
        public bool HooksEnable { get; set; }
        public string HooksCallbackUrl { get; set; }
        public string HooksRaw { get; set; }
        public string EndCallbackUrl { get; set; }
        public bool? Record { get; set; }
        public bool? AutoStartRecording { get; set; }
        public bool? AllowStartStopRecording { get; set; }
        public bool EndingEnable { get; set; } = true;
        /// <summary>
        /// The initializer runs before the constructor body, which then sets ReadyEnable to false,
        /// so a new instance starts with false despite this true.
        /// </summary>
        public bool ReadyEnable { get; set; } = true;
        public string ReadyCallbackUrl { get; set; }
        public bool LogoutEnable { get; set; }
        public string LogoutUrl { get; set; }
        public string ClientUrl { get; set; }
        public bool ClientEnable { get; set; }
        public bool AvatarEnable { get; set; }
        public string AttendeePW { get; set; }
        public string ModeratorPW { get; set; }
        public string StoreUrl { get; set; }
        public string StorePath { get; set; }
        public string PlayerUrl { get; set; }
        public bool StoreAuto { get; set; }
        public string ServerPlayerUrl { get; set; }
        public string ServerStoreUrl { get; set; }
        public bool LiveRedirect { get; set; }
        public bool ReplayRedirect { get; set; }

        /// <summary>
        /// For example, after construction DurationExtend is 15 while BeforeStartTime and
        /// AfterEndTime remain at their default of 0.
        /// </summary>
        public BbbOptions() : base()
        {
            WelcomeMessage = "Hosgeldiniz";
            WelcomeMessageFooter = "<a href=\"http://docs.videoclass.example\" target=\"_blank\"><u>VideoClass</u></a>.";
            ModeratorOnlyMessage = "";
            AutoStartRecording = true;
            AllowStartStopRecording = true;
            WebcamsOnlyForModerator = true;
            MuteOnStart = true;
            AllowModsToUnmuteUsers = true;
            // The two roles get different default strings.
            AttendeePW = "tat";
            ModeratorPW = "tmp";
            DurationExtend = 15;
            ReadyEnable = false;
        }
    }
}
