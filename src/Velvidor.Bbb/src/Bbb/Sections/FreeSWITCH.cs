/*
 * Describes the Xml variables section named FreeSWITCH; LoadSetings appends seven fixed key-value
 * entries, each tagged with the section name, and repeats them on every further call.
 */
using static System.Net.Mime.MediaTypeNames;

namespace Velvidor.Bbb.Sections
{
    public class FreeSWITCH : Section
    {
        public FreeSWITCH()
        {
            Name = "FreeSWITCH";
            Type = "Xml";
            File = "/opt/freeswitch/etc/freeswitch/vars.xml";
        }

        public override void LoadSetings()
        {

            Settings.Add(new Setting { Section = Name, Key = "local_ip_v4", Value = "203.0.113.10" });
            Settings.Add(new Setting { Section = Name, Key = "external_rtp_ip", Value = "stun:stun.freeswitch.org" });
            Settings.Add(new Setting { Section = Name, Key = "external_sip_ip", Value = "stun:stun.freeswitch.org" });
            // These two values are stored as the literal text $${local_ip_v4}; nothing here
            // replaces it with the local_ip_v4 entry above.
            Settings.Add(new Setting { Section = Name, Key = "ext-rtp-ip", Value = "$${local_ip_v4}" });
            Settings.Add(new Setting { Section = Name, Key = "ext-sip-ip", Value = "$${local_ip_v4}" });
            Settings.Add(new Setting { Section = Name, Key = "ws-binding", Value = ":5066" });

            Settings.Add(new Setting { Section = Name, Key = "wss-binding", Value = "203.0.113.10:7443" });

        }
    }
}
