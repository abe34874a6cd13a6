/*
 * Describes the Xml client configuration section; LoadSetings appends fixed Rtmp, Red5 and
 * UseWebrtcIsAvailable entries, each carrying this section's name, and adds them again on every
 * further call.
 */
namespace Velvidor.Bbb.Sections
{
    public class FlashClient : Section
    {
        public FlashClient()
        {
            Name = "Client";
            Type = "Xml";
            File = "/var/www/bigbluebutton/client/conf/config.xml";
        }

        public override void LoadSetings()
        {
            Settings.Add(new Setting { Section = Name, Key = "Rtmp", Value = "rtmp://live5.conference.example" });
            Settings.Add(new Setting { Section = Name, Key = "Red5", Value = "live5.conference.example" });
            Settings.Add(new Setting { Section = Name, Key = "UseWebrtcIsAvailable", Value = "true" });
        }
    }
}
