/*
 * Runs a single command through the fs_cli binary with -x and returns its output. ChannelsCount
 * builds on Run by parsing the count from the show channels output. Run writes both the command
 * and its result to Trace before it waits for the process to exit.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Velvidor.FreeSwitch
{
    public class FsCli
    {
        public static int ChannelsCount()
        {
            string result = Run("show channels");
            // Takes the digits before the first occurrence of " total", e.g. "3 total." gives 3;
            // when there is no such group, the raw output is printed and 0 is returned.
            Match match = Regex.Match(result, @"(\d+) total");
            if (match.Groups.Count == 2)
            {
                return match.Groups[1].Value.ToInt();
            }
            else
            {
                System.Console.WriteLine("fsclient.voicecounts.notfound: " + result);
                return 0;
            }
        }
        public static string Run(string command)
        {
            // Double quotes are doubled before the command is quoted for -x, e.g. say "hi" becomes
            // say ""hi"".
            command = command.Replace("\"", "\"\"");

            var proc = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "/opt/freeswitch/bin/fs_cli",
                    Arguments = " -x \"" + command + "\"",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                }
            };

            proc.Start();
            // The output is read fully before WaitForExit, so a large result cannot stall the
            // child on a full pipe.
            var res = proc.StandardOutput.ReadToEnd();

            Trace.WriteLine(string.Format("FsCli.Run.Command: {0}", command));
            Trace.WriteLine(string.Format("FsCli.Run.Result : {0}", res));

            proc.WaitForExit();

            return res;
        }
    }
}
