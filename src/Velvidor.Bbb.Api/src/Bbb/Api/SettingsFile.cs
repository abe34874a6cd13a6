/*
 * Holds a named settings file's path, template text and content.
 */
namespace Velvidor.Bbb.Api
{
    public class SettingsFile
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string Template { get; set; }
        public string Content { get; set; }
    }
}
