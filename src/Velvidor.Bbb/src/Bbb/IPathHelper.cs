/*
 * Declares settable path settings, a Windows flag, and two string-to-string path operations for
 * implementers to supply.
 */
namespace Velvidor.Bbb
{
	public interface IPathHelper
	{
        bool Windows { get; set; }

		string BbbPath { get; set; }

		string FilePath { get; set; }

        string PublishedPath { get; set; }

        string RawPath { get; set; }

        string LogPath { get; set; }

        string FixPath(string path);

        string PathFind(string dir);
	}
}
