/*
 * Describes the recording section by its name, a Yml format tag and the file it points to;
 * LoadSetings adds three fixed Host, Protocol and Ffmpeg settings, each tagged with the section
 * name.
 */
namespace Velvidor.Bbb.Sections
{
    public class BbbRecording : Section
    {
        public BbbRecording()
        {
            Name = "Recording";
            Type = "Yml";
            File = "/usr/local/bigbluebutton/core/scripts/bigbluebutton.yml";
        }

        public override void LoadSetings()
        {
            Settings.Add(new Setting { Section = Name, Key = "Host", Value = "live5.conference.example" });
            Settings.Add(new Setting { Section = Name, Key = "Protocol", Value = "https" });
            Settings.Add(new Setting { Section = Name, Key = "Ffmpeg", Value = "4.2.2-1bbb1~ubuntu16.04" });
        }
    }
}
