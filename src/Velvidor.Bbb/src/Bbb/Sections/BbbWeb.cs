/*
 * Describes the web properties section with a Properties format tag and gives it its own empty
 * Settings list in the constructor. LoadSetings appends three fixed entries to that list, so
 * calling it twice adds them twice.
 */
namespace Velvidor.Bbb.Sections
{
    public class BbbWeb : Section
    {
        /// <summary>
        /// Held as text and starts as "0"; the welcome message properties below have no default and
        /// start null.
        /// </summary>
        public string DefaultMeetingDuration { get; set; } = "0";
        public BbbWeb()
        {
            Name = "BbbWeb";
            Type = "Properties";
            File = "/usr/share/bbb-web/WEB-INF/classes/bigbluebutton.properties";
            Settings = new List<Setting>();
        }

        public override void LoadSetings()
        {
            Settings.Add(new Setting { Section = Name, Key = "ServerUrl", Value = "https://live5.conference.example" });
            Settings.Add(new Setting { Section = Name, Key = "DefaultGuestPolicy", Value = "ALWAYS_ACCEPT" });
            Settings.Add(new Setting { Section = Name, Key = "SvgImagesRequired", Value = "true" });
        }

        public string DefaultWelcomeMessage { get; set; }
        public string DefaultWelcomeMessageFooter { get; set; }
    }
}
