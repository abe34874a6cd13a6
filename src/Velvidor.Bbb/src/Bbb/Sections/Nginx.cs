/*
 * Describes the Nginx site section; LoadSetings fills ServerName, ClientPath and Port and then
 * mirrors them into Settings, with one Port entry for each element of the list.
 */
namespace Velvidor.Bbb.Sections
{
    public class Nginx : Section
    {
        public string ServerName { get; set; }
        public List<string> Port { get; set; }
        public string ClientPath { get; set; }
        public Nginx()
        {
            Name = "Nginx";
            Type = "Nginx";
            File = "/etc/nginx/sites-available/bigbluebutton";
        }

        public override void LoadSetings()
        {
            ServerName = "live5.conference.example";
            ClientPath = "/var/www/bigbluebutton";
            // Port is replaced by a new list on each load, but Settings keeps the entries added by
            // earlier loads.
            Port = new List<string>();
            // This element holds two listen values in one string, so it becomes a single Port
            // setting, not two.
            Port.Add("80, [::]:80");
            Port.Add("443 ssl");
            Settings.Add(new Setting { Section = Name, Key = "ServerName", Value = ServerName });
            Settings.Add(new Setting { Section = Name, Key = "ClientPath", Value = ClientPath });
            foreach (string prt in Port)
            {
                Settings.Add(new Setting { Section = Name, Key = "Port", Value = prt });
            }
        }
    }
}
