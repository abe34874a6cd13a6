/*
 * Carries a key, content and user string, with no behaviour of its own.
 */
namespace Velvidor.Bbb
{
    public class FileUpdate
    {
        public string Key { get; set; }
        public string Content { get; set; }
        public string User { get; set; }
    }
}
