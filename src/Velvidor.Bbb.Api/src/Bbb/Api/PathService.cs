/*
 * Resolves BigBlueButton and log directories from settings and converts path separators for the
 * configured platform. The published and raw recording paths are built once in the constructor
 * from the base path.
 */
using System;
using System.Linq;

namespace Velvidor.Bbb.Api
{
    public class PathService
    {
        public bool Windows { get; set; }
        public string BbbPath { get; set; }
        public string FilePath { get; set; }
        public string PublishedPath { get; set; }
        public string RawPath { get; set; }
        public string LogPath { get; set; }

        public PathService(ApiSettings settings)
        {
            Windows = settings.Windows;

            // If no entry has this name, FirstOrDefault returns null and reading Path throws
            // NullReferenceException, so construction fails.
            BbbPath = settings.Paths.FirstOrDefault(t => t.Name == "bigbluebutton").Path;
            LogPath = settings.Paths.FirstOrDefault(t => t.Name == "log").Path;

            // Runs after BbbPath is assigned, because PathFind appends to it.
            PublishedPath = PathFind("/published/presentation/");
            RawPath = PathFind("/recording/raw/");
        }

        /// <summary>
        /// On Windows, "a//b" first becomes two backslashes, and the second Replace collapses them,
        /// giving "a\b". Elsewhere, backslashes simply become slashes.
        /// </summary>
        public string FixPath(string path)
        {
            if (Windows)
            {
                return path.Replace("/", "\\").Replace("\\\\", "\\");
            }
            else
            {
                return path.Replace("\\", "/");
            }
        }

        public string PathFind(string dir)
        {
            // Plain concatenation: "/var/bigbluebutton" plus "/published/presentation/" gives
            // "/var/bigbluebutton/published/presentation/". Separators are not collapsed here,
            // unlike in FixPath.
            string result = BbbPath + dir;

            if (Windows)
            {
                result = result.Replace("/", "\\");
            }

            return result;
        }
    }
}
