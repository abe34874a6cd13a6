/*
 * Describes the Yml settings section for the HTML5 client: branding properties that start with
 * fixed text and a SkipCheck flag that starts false. LoadSetings appends Build, KurentoUrl and
 * EnableListenOnly entries, and it does not copy the branding properties into Settings.
 */
namespace Velvidor.Bbb.Sections
{
    public class Html5Client : Section
    {
        public string ClientTitle { get; set; } = "Velvidor";
        public string AppName { get; set; } = "Velvidor";
        public string Copyright { get; set; } = "Velvidor";
        public string Helplink { get; set; } = "https://bigbluebutton.org/html5/";
        public Html5Client()
        {
            Name = "Html5Client";
            Type = "Yml";
            File = "/usr/share/meteor/bundle/programs/server/assets/app/config/settings.yml";
        }

        public override void LoadSetings()
        {
            Settings.Add(new Setting { Section = Name, Key = "Build", Value = "894" });
            Settings.Add(new Setting { Section = Name, Key = "KurentoUrl", Value = "wss://live5.conference.example/bbb-webrtc-sfu" });
            Settings.Add(new Setting { Section = Name, Key = "EnableListenOnly", Value = "true" });
        }
        public bool SkipCheck { get; set; }
    }
}
