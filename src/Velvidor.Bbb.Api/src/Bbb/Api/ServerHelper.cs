/*
 * Static helpers that describe the host and report resource use. Metrics combines figures about
 * the current process with a system memory reading from Memory. Memory asks wmic on Windows, or
 * runs "free -m" through bash on Linux and macOS, and both paths give megabytes.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Velvidor.Bbb.Models;
using Velvidor;

namespace Velvidor.Bbb.Api
{
    public class ServerHelper
    {
        //Serveur bilgi cikarimi
        public static ServerInfo Info()
        {
            ServerInfo info = new ServerInfo();
            info.OSArchitecture = RuntimeInformation.OSArchitecture.EnumDescription();
            info.OSDescription =RuntimeInformation.OSDescription;
            info.OSPlatform = Environment.OSVersion.Platform.EnumDescription();
            info.OSVersion = Environment.OSVersion.VersionString;
            info.CPUArchitecture = RuntimeInformation.ProcessArchitecture.EnumDescription();
            info.CPUCount = Environment.ProcessorCount;
            info.Memory=Environment.SystemPageSize;
            info.MachineName = Environment.MachineName;
            info.Framework = RuntimeInformation.FrameworkDescription;
            return info;
        }

        //Serveri kaynak kuntrol
        public static ServerMetrics Metrics()
        {
            ServerMetrics metrics = new ServerMetrics();
            Process p = Process.GetCurrentProcess();
        
            // The total processor time this process has used since it started, in milliseconds,
            // truncated to int.
            metrics.CPU = (int)Process.GetCurrentProcess().TotalProcessorTime.TotalMilliseconds;
            MemoryMetrics memory = Memory();
            // Memory in use as a whole percentage: Used 6000 and Total 16000 give 6000*100/16000 =
            // 37.5, cast to 37.
            metrics.Memory = (int)(memory.Used * 100 / memory.Total);
            metrics.Storage = p.WorkingSet64;
            metrics.Network = 0;
            return metrics;
        }
        public static MemoryMetrics Memory()
        {
            // Only macOS and Linux count as Unix, so any other platform takes the wmic path.
            if (IsUnix())
            {
                return UnixMemory();
            }
            else
            {
                return WindowsMemory();
            }
        }
        //Serverin işletim sisteminin Unix mi olduğu
        private static bool IsUnix()
        {
            var isUnix = RuntimeInformation.IsOSPlatform(OSPlatform.OSX)
                         || RuntimeInformation.IsOSPlatform(OSPlatform.Linux);

            return isUnix;
        }

        //Windows Memory Metrics
        private static MemoryMetrics WindowsMemory()
        {
            string output = "";
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "wmic";
            // With /Value, wmic prints one Name=Value line per property, in kilobytes.
            info.Arguments = "OS get FreePhysicalMemory,TotalVisibleMemorySize /Value";
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
            }

            // After trimming, the first line must be the free-memory pair and the second the total
            // pair, with the number after "=" in each.
            var lines = output.Trim().Split("\n");
            var freeMemoryParts = lines[0].Split("=", StringSplitOptions.RemoveEmptyEntries);
            var totalMemoryParts = lines[1].Split("=", StringSplitOptions.RemoveEmptyEntries);

            MemoryMetrics metrics = new MemoryMetrics();
            // Converted from kilobytes to megabytes: 16777216 / 1024 = 16384.
            metrics.Total = Math.Round(double.Parse(totalMemoryParts[1]) / 1024, 0);
            
            metrics.Free = Math.Round(double.Parse(freeMemoryParts[1]) / 1024, 0);
            metrics.Used=metrics.Total- metrics.Free;
            
            return metrics;
        }

        //Unix Memory Info
        private static MemoryMetrics UnixMemory()
        {
            string output = "";
            ProcessStartInfo info = new ProcessStartInfo("free -m");
            info.FileName = "/bin/bash";
            // bash -c runs "free -m", so all figures are in megabytes. The command text given to
            // the constructor is replaced by these two settings.
            info.Arguments = "-c \"free -m\"";
            info.RedirectStandardOutput = true;
            info.UseShellExecute = false;
            info.CreateNoWindow=true;
            using (Process process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
                Console.WriteLine(output);
            }
            var lines = output.Split("\n");
            // The second line of output is the "Mem:" row. With empty entries dropped, index 0 is
            // the label and 1, 2 and 3 are total, used and free, e.g. "Mem: 15921 6120 2034" gives
            // 15921, 6120 and 2034.
            var memory = lines[1].Split(" ", StringSplitOptions.RemoveEmptyEntries);
            MemoryMetrics metrics = new MemoryMetrics();
            
            metrics.Total = double.Parse(memory[1]);
            metrics.Used = double.Parse(memory[2]);
            metrics.Free = double.Parse(memory[3]);

            return metrics;
        }

        
        private static async Task<double> GetCpuUsageForProcess()
        {
            var startTime = DateTime.UtcNow;
            var startCpuUsage = Process.GetCurrentProcess().TotalProcessorTime;
            await Task.Delay(500);

            var endTime = DateTime.UtcNow;
            var endCpuUsage = Process.GetCurrentProcess().TotalProcessorTime;
            var cpuUsedMs = (endCpuUsage - startCpuUsage).TotalMilliseconds;
            var totalMsPassed = (endTime - startTime).TotalMilliseconds;
            var cpuUsageTotal = cpuUsedMs / (Environment.ProcessorCount * totalMsPassed);
            return cpuUsageTotal * 100;
        }
    }
}
