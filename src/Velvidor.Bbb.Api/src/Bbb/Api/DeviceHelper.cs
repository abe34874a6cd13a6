/*
 * Collects host facts and load figures. It reads OS and runtime details from .NET, drive sizes
 * from DriveInfo, and memory from the `free -m` command on Linux or macOS or from `wmic`
 * elsewhere. Sizes are reported in megabytes. Info fills a ServerInfo with totals. Metric and
 * MetricLoad turn used and total values into integer percentages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Velvidor;

namespace Velvidor.Bbb.Api
{
    public class DeviceHelper
    {
        /// <summary>
        /// Mutates and returns the same ServerInfo. Each call runs a memory command and enumerates
        /// drives, so it costs two external reads.
        /// </summary>
        public static ServerInfo Info(ServerInfo info)
        {
            info.OSArchitecture = RuntimeInformation.OSArchitecture.EnumDescription();
            info.OSDescription = RuntimeInformation.OSDescription;
            info.OSPlatform = Environment.OSVersion.Platform.EnumDescription();
            info.OSVersion = Environment.OSVersion.VersionString;
            info.ProcessArchitecture = RuntimeInformation.ProcessArchitecture.EnumDescription();
            info.ProcessorCount = Environment.ProcessorCount;

            var memory = Memory();
            info.MemoryTotal = memory.Total;

            var storage = Storage();
            info.StorageTotal = storage.Total;
            info.MachineName = Environment.MachineName;
            info.Framework = RuntimeInformation.FrameworkDescription;

            return info;
        }

        /// <summary>
        /// Builds a fresh DeviceMetric. Processor and network load are fixed at 0.
        /// </summary>
        public static DeviceMetric Metric()
        {
            DeviceMetric deviceMetric = new DeviceMetric();

            var memory = Memory();
            // Percentages are truncated by the int cast: 6000 used of 8000 total gives
            // 6000*100/8000 = 75.
            deviceMetric.Memory = (int)(memory.Used * 100 / memory.Total);
            deviceMetric.MemoryFree = (long)memory.Free;

            var storage = Storage();
            deviceMetric.Storage = (int)(storage.Used * 100 / storage.Total);
            deviceMetric.StorageFree = storage.Free;

            deviceMetric.Process = 0;
            deviceMetric.Network = 0;

            return deviceMetric;
        }

        /// <summary>
        /// Same computation as Metric, but it writes into an existing metric and also records the
        /// memory and storage totals.
        /// </summary>
        public static void MetricLoad(DeviceMetric metric)
        {
            var memory = Memory();
            metric.Memory = (int)(memory.Used * 100 / memory.Total);
            metric.MemoryFree = memory.Free;
            metric.MemoryTotal = memory.Total;

            var storage = Storage();
            metric.Storage = (int)(storage.Used * 100 / storage.Total);
            metric.StorageFree = storage.Free;
            metric.StorageTotal = storage.Total;

            metric.Process = 0;
            metric.Network = 0;
        }

        /// <summary>
        /// Returns an empty MetricCore with no measurement taken. Network does the same.
        /// </summary>
        public static MetricCore Processor()
        {
            MetricCore result = new MetricCore();

            return result;
        }

        public static MetricCore Network()
        {
            MetricCore result = new MetricCore();

            return result;
        }

        /// <summary>
        /// Sums every readable drive into one total, so several mounts add together.
        /// </summary>
        public static MetricCore Storage()
        {
            MetricCore result = new MetricCore();

            // A drive whose size cannot be read is skipped; a failure while listing drives leaves
            // the totals at zero.
            try
            {
                var drives = DriveInfo.GetDrives();
                foreach (DriveInfo drive in drives)
                {
                    long total;
                    long free;
                    try
                    {
                        // 1048576 is 1024*1024, so byte counts become megabytes and any remainder
                        // is dropped.
                        total = drive.TotalSize / 1048576L;
                        free = drive.AvailableFreeSpace / 1048576L;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    result.Total += total;
                    result.Free += free;
                }
                // Used is derived as total minus free only after all drives are summed.
                result.Used = result.Total - result.Free;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Lists each drive with sizes in megabytes; a drive that is not ready has zero sizes and no
        /// format or label.
        /// </summary>
        public static List<DeviceDrive> Drives()
        {
            var result = DriveInfo.GetDrives()
                .Select(t => new DeviceDrive
                {
                    Name = t.Name,
                    DriveFormat = t.IsReady ? t.DriveFormat : null,
                    VolumeLabel = t.IsReady ? t.VolumeLabel : null,
                    IsReady = t.IsReady,

                    AvailableFreeSpace = t.IsReady ? t.AvailableFreeSpace / 1048576L : 0,
                    TotalFreeSpace = t.IsReady ? t.TotalFreeSpace / 1048576L : 0,
                    TotalSize = t.IsReady ? t.TotalSize / 1048576L : 0
                }).ToList();

            return result;
        }

        /// <summary>
        /// Chooses the command by platform. Only macOS and Linux count as Unix, and any other
        /// platform takes the wmic path.
        /// </summary>
        public static MetricCore Memory()
        {
            MetricCore result;

            if (IsUnix())
            {
                result = UnixMemory();
            }
            else
            {
                result = WindowsMemory();
            }

            return result;
        }

        /// <summary>
        /// Expects `/Value` output with free memory on the first line and total on the second, each
        /// as Name=value. Kilobyte values are divided by 1024 and rounded to megabytes, so a total
        /// of 16777216 becomes 16384.
        /// </summary>
        private static MetricCore WindowsMemory()
        {
            string output = "";

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "wmic";
            startInfo.Arguments = "OS get FreePhysicalMemory,TotalVisibleMemorySize /Value";
            startInfo.RedirectStandardOutput = true;

            using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(startInfo))
            {
                output = proc.StandardOutput.ReadToEnd();
            }

            var lines = output.Trim().Split("\n");
            var freeMemoryParts = lines[0].Split("=", StringSplitOptions.RemoveEmptyEntries);
            var totalMemoryParts = lines[1].Split("=", StringSplitOptions.RemoveEmptyEntries);

            MetricCore result = new MetricCore();
            result.Total = Math.Round(double.Parse(totalMemoryParts[1]) / 1024);
            result.Free = Math.Round(double.Parse(freeMemoryParts[1]) / 1024);
            // Used is derived here, while the Unix path reads it directly from the command.
            result.Used = result.Total - result.Free;

            return result;
        }

        /// <summary>
        /// Runs `free -m`, whose figures are already in megabytes.
        /// </summary>
        private static MetricCore UnixMemory()
        {
            string output = "";

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("free -m");
            startInfo.FileName = "/bin/bash";
            startInfo.Arguments = "-c \"free -m\"";
            startInfo.RedirectStandardOutput = true;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;

            using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(startInfo))
            {
                output = proc.StandardOutput.ReadToEnd();

                Console.WriteLine(output);
            }

            string[] memory = output.Split("\n");
            // Row 1 is the "Mem:" row. Splitting on spaces with empty entries removed puts the
            // label at index 0, then total, used and free. For example, "Mem: 7976 2103 4521 ..."
            // gives 7976, 2103 and 4521.
            string[] mem = memory[1].Split(" ", StringSplitOptions.RemoveEmptyEntries);

            MetricCore result = new MetricCore();
            result.Total = Math.Round(double.Parse(mem[1]));
            result.Used = Math.Round(double.Parse(mem[2]));
            // Free comes from its own column rather than total minus used, so Used plus Free can
            // be less than Total when the command reports other columns such as cache.
            result.Free = Math.Round(double.Parse(mem[3]));

            return result;
        }

        /// <summary>
        /// Samples this process's CPU time across a 500 ms delay and divides by wall time times
        /// core count. For example, 250 ms of CPU over 500 ms on 4 cores gives 250/(4*500) = 0.125,
        /// returned as 12.5.
        /// </summary>
        private static async Task<double> GetCpuUsageForProcess()
        {
            var startTime = DateTime.UtcNow;
            var startCpuUsage = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime;
            await Task.Delay(500);

            var endTime = DateTime.UtcNow;
            var endCpuUsage = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime;
            var cpuUsedMs = (endCpuUsage - startCpuUsage).TotalMilliseconds;
            var totalMsPassed = (endTime - startTime).TotalMilliseconds;
            var cpuUsageTotal = cpuUsedMs / (Environment.ProcessorCount * totalMsPassed);
            return cpuUsageTotal * 100;
        }

        private static bool IsUnix()
        {
            var isUnix = RuntimeInformation.IsOSPlatform(OSPlatform.OSX) || RuntimeInformation.IsOSPlatform(OSPlatform.Linux);

            return isUnix;
        }
    }
}
