/*
 * Runs single commands through the FreeSWITCH command-line client and parses the channel count
 * from the "show channels" listing. Run captures the client's standard output and returns it after
 * the process exits.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using YamlDotNet.Core;

namespace Velvidor.FreeSwitch
{
    public class FsCli
    {
        public static int ChannelsCount()
        {
            string result = Run("show channels");

            // Captures the first run of digits followed by " total", so "3 total." yields 3.
            Regex regex = new Regex(@"(\d+) total");
            Match regresult = regex.Match(result);

            if (regresult.Groups.Count == 2)
            {
                string value = regresult.Groups[1].Value;
                return value.ToInt();
            }
            else
            {
                Console.WriteLine("fsclient.voicecounts.notfound: " + result);
                return 0;
            }
        }

        public static string Run(string command)
        {
            // Doubles each double quote before the command is wrapped in quotes for the -x
            // argument.
            command = command.Replace("\"", "\"\"");

            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "/opt/freeswitch/bin/fs_cli",
                    Arguments = " -x \"" + command + "\"",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                }
            };
            process.Start();
            // Output is read fully before WaitForExit, so the client cannot stall on a full output
            // pipe.
            string result = process.StandardOutput.ReadToEnd();
            Trace.WriteLine("FsCli.Run.Command: {0}", command);
            Trace.WriteLine("FsCli.Run.Result : {0}", result);
            process.WaitForExit();

            return result;
        }
    }
}
