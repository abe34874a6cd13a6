/*
 * Holds one profile's settings and counters as plain properties with no logic: names, addresses,
 * URLs and codec lists as strings, toggles as bools, and call, dialog and registration figures as
 * ints. Nothing is initialised, so a new instance has null strings, false bools and zero counts.
 */
namespace Velvidor.FreeSwitch
{
    public class FsProfile
    {
        public string Name { get; set; }
        public string DomainName { get; set; }
        public bool Auto_NAT { get; set; }
        public string DBName { get; set; }
        public string PresHosts { get; set; }
        public string Dialplan { get; set; }
        public string Context { get; set; }
        public string ChallengeRealm { get; set; }
        public string RTP_IP { get; set; }
        public string SIP_IP { get; set; }
        public string URL { get; set; }
        public string BIND_URL { get; set; }
        public string HOLD_MUSIC { get; set; }
        public string OUTBOUND_PROXY { get; set; }
        public string CODECS_IN { get; set; }
        public string CODECS_OUT { get; set; }
        public int TEL_EVENT { get; set; }
        public string DTMF_MODE { get; set; }
        public int CNG { get; set; }
        public int SESSION_TO { get; set; }
        public int MAX_DIALOG { get; set; }
        public bool NOMEDIA { get; set; }
        public bool LATE_NEG { get; set; }
        public bool PROXY_MEDIA { get; set; }
        public bool ZRTP_PASSTHRU { get; set; }
        public bool AGGRESSIVENAT { get; set; }
        /// <summary>
        /// Calls in, calls out and their failures are separate counters; nothing here sums them, so
        /// any total has to be computed from these four fields.
        /// </summary>
        public int CALLS_IN { get; set; }
        public int FAILED_CALLS_IN { get; set; }
        public int CALLS_OUT { get; set; }
        public int FAILED_CALLS_OUT { get; set; }
        public int REGISTRATIONS { get; set; }
    }
}
