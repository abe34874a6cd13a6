/*
 * Resolves the data and log directories from options, falling back to the defaults set in the
 * constructor, and derives the published and raw recording paths from the data directory. The
 * constructor must set BbbPath and Windows before it calls PathFind. Both derived paths are
 * computed only once, so they do not follow later changes to BbbPath.
 */
using Microsoft.Extensions.Options;

namespace Velvidor.Bbb
{
    public class PathHelper : IPathHelper
    {
        public bool Windows { get; set; }
        public string BbbPath { get; set; }
        public string FilePath { get; set; }
        public string PublishedPath { get; set; }
        public string RawPath { get; set; }
        public string LogPath { get; set; }

        public PathHelper(IOptions<VelvidorBbbOptions> options)
        {
            BbbPath = "/var/bigbluebutton/";
            LogPath = "/var/log/bigbluebutton";
            Windows = options.Value.Windows;
            if (options.Value.Paths != null && options.Value.Paths.Count > 0)
            {
                // Entries are matched by exact, case-sensitive Name, and the first match wins if a
                // name repeats.
                ApiPath? api = options.Value.Paths.FirstOrDefault(t => t.Name == "bigbluebutton");
                if (api != null)
                {
                    BbbPath = api.Path;
                }

                ApiPath? apiLog = options.Value.Paths.FirstOrDefault(t => t.Name == "log");
                if (apiLog != null)
                {
                    LogPath = apiLog.Path;
                }
            }
            PublishedPath = PathFind("/published/presentation/");
            RawPath = PathFind("/recording/raw/");
        }


        public string FixPath(string path)
        {
            if (Windows)
            {
                // Slashes become backslashes, and then doubled backslashes collapse once, e.g.
                // a//b becomes a\\b and then a\b.
                return path.Replace("/", "\\").Replace("\\\\", "\\");
            }
            else
            {
                return path.Replace("\\", "/");
            }
        }

        public string PathFind(string dir)
        {
            // Joins by plain concatenation, so the default trailing slash and the leading slash of
            // dir give /var/bigbluebutton//published/presentation/.
            var path = BbbPath + dir;
            if (Windows)
            {
                path = path.Replace("/", "\\");
            }
            return path;
        }
    }
}
