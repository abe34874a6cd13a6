/*
 * Runs a command string through /bin/bash -c and returns its standard output, either whole once
 * the process ends or line by line through a callback. Each method wraps the command in double
 * quotes for the -c argument, so double quotes inside it are escaped first. The two
 * string-returning methods differ only in how they do that escaping. None of the methods reads
 * standard error or looks at the exit code.
 */
using System.Diagnostics;

namespace Velvidor.Bash
{
    public static class BashExtensions
    {
        public static string Bash2(this string command)
        {
            // Each double quote becomes two double quotes before wrapping, e.g. echo "a" is passed
            // as -c "echo ""a""".
            command = command.Replace("\"", "\"\"");

            var proc = new Process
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

            proc.Start();
            // Output is read to the end before WaitForExit, so a child that fills the output pipe
            // cannot block while this thread waits.
            string output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            return output;
        }
        public static string Bash(this string cmd)
        {
            // A double quote becomes backslash-quote, so echo "hi" is passed as -c "echo \"hi\""
            // and bash treats the inner quotes as literal text.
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

        /// <summary>
        /// Hands each output line to call as it arrives, on a thread other than the caller's; a
        /// final call with null marks the end of the stream.
        /// </summary>
        public static void BashCall(this string cmd, Action<string?> call)
        {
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

            process.OutputDataReceived += (o, e) =>
            {
                call(e.Data);
            };

            process.Start();
            // Asynchronous reading can only begin after Start, and the handler is attached before
            // this so no line is missed.
            process.BeginOutputReadLine();

            // The parameterless WaitForExit also waits for the asynchronous output reads to
            // finish, so every line has reached call when this returns.
            process.WaitForExit();
        }
    }
}
