/*
 * Extension methods run a string as a `/bin/bash -c` command, read all of its standard output,
 * wait for the process to exit and return the text. The two variants differ only in how double
 * quotes inside the command are escaped before the command is wrapped in quotes.
 */
using System.Diagnostics;

namespace Velvidor.Bash
{
    public static class BashExtensions
    {
        /// <summary>
        /// Doubles each double quote before wrapping, so `echo "hi"` is passed as `-c "echo
        /// ""hi"""`.
        /// </summary>
        public static string Bash2(this string command)
        {
            command = command.Replace("\"", "\"\"");

            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "/bin/bash",
                    Arguments = "-c \"" + command + "\"",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                }
            };

            process.Start();
            // Standard output is read to the end before waiting, so the child cannot stall on a
            // full output pipe while this thread waits.
            string result = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            return result;
        }

        public static string Bash(this string cmd)
        {
            // Backslash-escapes each double quote, so `echo "hi"` is passed as `-c "echo \"hi\""`.
            var escapedArgs = cmd.Replace("\"", "\\\"");
            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "/bin/bash",
                    Arguments = $"-c \"{escapedArgs}\"",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                }
            };
            process.Start();
            string result = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return result;
        }
    }
}
