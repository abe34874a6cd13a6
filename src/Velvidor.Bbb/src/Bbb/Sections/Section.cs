namespace Velvidor.Bbb.Sections
{
    /// <summary>The known settings of one configuration file of the server.</summary>
    public abstract class Section
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string File { get; set; }
        public List<Setting> Settings { get; set; } = new List<Setting>();

        /// <summary>Adds the section's settings to Settings.</summary>
        public abstract void LoadSetings();
    }

    public class Setting
    {
        public string Section { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The sections of one server's settings.</summary>
    public class ServerSettings : List<Section>
    {
    }
}
