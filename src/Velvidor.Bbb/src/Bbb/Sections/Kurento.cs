/*
 * Describes the Yml configuration section named Kurento; LoadSetings appends seven fixed entries:
 * address and URL keys written in dotted form, followed by recording flags and video codec names.
 */
namespace Velvidor.Bbb.Sections
{
    public class Kurento : Section
    {
        public Kurento()
        {
            Name = "Kurento";
            Type = "Yml";
            File = "/usr/local/bigbluebutton/bbb-webrtc-sfu/config/default.yml";
        }

        public override void LoadSetings()
        {

            Settings.Add(new Setting { Section = Name, Key = "kurento.ip", Value = "203.0.113.10" });
            Settings.Add(new Setting { Section = Name, Key = "kurento.url", Value = "ws://127.0.0.1:8888/kurento" });
            Settings.Add(new Setting { Section = Name, Key = "localIpAddress", Value = "203.0.113.10" });

            // The flags are stored as the text true, like every other value in this section, not
            // as bools.
            Settings.Add(new Setting { Section = Name, Key = "RecordScreenSharing", Value = "true" });
            Settings.Add(new Setting { Section = Name, Key = "RecordWebcams", Value = "true" });
            Settings.Add(new Setting { Section = Name, Key = "CodecVideoMain", Value = "VP8" });
            Settings.Add(new Setting { Section = Name, Key = "CodecVideoContent", Value = "VP8" });
        }
    }
}
