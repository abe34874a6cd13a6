/*
 * Gathers host facts and resource figures: runtime and OS details, memory read from an external
 * command, and disk space summed over the drives. Info, Metric and MetricLoad each call Memory and
 * Storage afresh, so every call starts a process and lists the drives again. Memory uses wmic
 * unless the host is Linux or macOS, where it runs free under bash. Memory and storage figures are
 * in megabytes, and the percentages are Used as a percent of Total. Processor and Network return a
 * new MetricCore with nothing filled in, and the Process and Network fields are set to 0.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Velvidor.Bbb
{
    public class DeviceHelper
    {

        /// <summary>
        /// Fills the given view in place and returns that same instance; only the memory and
        /// storage totals are copied, not the used or free figures.
        /// </summary>
        public static ServerView Info(ServerView info)
        {
            info.OSArchitecture = RuntimeInformation.OSArchitecture.Description();
            info.OSDescription = RuntimeInformation.OSDescription;
            info.OSPlatform = Environment.OSVersion.Platform.Description();
            info.OSVersion = Environment.OSVersion.VersionString;
            info.ProcessArchitecture = RuntimeInformation.ProcessArchitecture.Description();
            info.ProcessorCount = Environment.ProcessorCount;
            var mem = Memory();
            info.MemoryTotal = mem.Total;
            var disks = Storage();
            info.StorageTotal = disks.Total;
            info.MachineName = Environment.MachineName;
            info.Framework = RuntimeInformation.FrameworkDescription;
            return info;
        }

        /// <summary>
        /// The percent is computed in floating point and then truncated by the int cast: 6000 MB
        /// used of 16000 gives 6000*100.0/16000 = 37.5, which is stored as 37.
        /// </summary>
        public static DeviceMetric Metric()
        {
            DeviceMetric device = new DeviceMetric();
            var mem = Memory();
            device.Memory = (int)((mem.Used * 100.0) / mem.Total);
            // The long cast drops any fraction before the value is stored as a double.
            device.MemoryFree = (double)(long)mem.Free;

            var disks = Storage();
            device.Storage = (int)((disks.Used * 100.0) / disks.Total);
            device.StorageFree = disks.Free;

            device.Process = 0;
            device.Network = 0;
            return device;
        }

        /// <summary>
        /// Writes the same figures as Metric into an existing DeviceMetric and adds both totals;
        /// here MemoryFree takes the value without the long cast.
        /// </summary>
        public static void MetricLoad(DeviceMetric metric)
        {
            var mem = Memory();
            metric.Memory = (int)((mem.Used * 100.0) / mem.Total);
            metric.MemoryFree = mem.Free;
            metric.MemoryTotal = mem.Total;

            var disks = Storage();
            metric.Storage = (int)((disks.Used * 100.0) / disks.Total);
            metric.StorageFree = disks.Free;
            metric.StorageTotal = disks.Total;
            metric.Process = 0;
            metric.Network = 0;
        }



        public static MetricCore Processor()
        {
            return new MetricCore();
        }

        public static MetricCore Network()
        {
            return new MetricCore();
        }

        /// <summary>
        /// Sums the sizes of all drives in megabytes. A drive whose size cannot be read is skipped;
        /// if listing the drives throws, all figures stay 0.
        /// </summary>
        public static MetricCore Storage()
        {
            MetricCore driveMetricView = new MetricCore();

            try
            {
                DriveInfo[] drives = DriveInfo.GetDrives();
                foreach (DriveInfo drive in drives)
                {
                    try
                    {
                        // Integer division counts each drive in whole megabytes, rounded down:
                        // 1,500,000 bytes gives 1.
                        long total = drive.TotalSize / (1024 * 1024), free = drive.AvailableFreeSpace / (1024 * 1024);
                        driveMetricView.Total += total;
                        driveMetricView.Free += free;
                    }
                    catch (Exception)
                    {
                        // A drive whose size cannot be read, such as a drive that is not ready, is skipped.
                    }
                }
                // Used is derived from the sums, so space that is not available to this user
                // counts as used.
                driveMetricView.Used = driveMetricView.Total - driveMetricView.Free;
            }
            catch (Exception)
            {
                
            }
            return driveMetricView;
        }

        /// <summary>
        /// Returns one entry per drive and checks IsReady instead of catching errors; a drive that
        /// is not ready keeps its name but gets an empty format and label and zero sizes.
        /// </summary>
        public static List<DeviceDrive> Drives()
        {
            return DriveInfo.GetDrives().Select(t => new DeviceDrive()
            {
                Name = t.Name,
                DriveFormat = t.IsReady ? t.DriveFormat : string.Empty,
                VolumeLabel = t.IsReady ? t.VolumeLabel : string.Empty,
                IsReady = t.IsReady,
                AvailableFreeSpace = t.IsReady ? t.AvailableFreeSpace / (1024 * 1024) : 0,
                TotalFreeSpace = t.IsReady ? t.TotalFreeSpace / (1024 * 1024) : 0,
                TotalSize = t.IsReady ? t.TotalSize / (1024 * 1024) : 0
            }).ToList();
        }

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
        /// Runs wmic with /Value, which prints Name=Value lines; the code takes the first line as
        /// free memory and the second as total, both in kilobytes, so 8,388,608 KB becomes 8192 MB
        /// after dividing by 1024 and rounding.
        /// </summary>
        private static MetricCore WindowsMemory()
        {
            string output = "";
            var info = new ProcessStartInfo();
            info.FileName = "wmic";
            info.Arguments = "OS get FreePhysicalMemory,TotalVisibleMemorySize /Value";
            info.RedirectStandardOutput = true;
            using (var process = Process.Start(info))
            {
                output = process.StandardOutput.ReadToEnd();
            }

            var lines = output.Trim().Split("\n");
            // Splitting on = leaves the value at index 1.
            var freeMemoryParts = lines[0].Split("=", StringSplitOptions.RemoveEmptyEntries);
            var totalMemoryParts = lines[1].Split("=", StringSplitOptions.RemoveEmptyEntries);

            MetricCore mem = new MetricCore();
            mem.Total = Math.Round(double.Parse(totalMemoryParts[1]) / 1024);
            mem.Free = Math.Round(double.Parse(freeMemoryParts[1]) / 1024);
            mem.Used = mem.Total - mem.Free;
            return mem;
        }
        /// <summary>
        /// Reads the second line of free -m, where memory[0] is the row label and the next three
        /// fields are total, used and free in megabytes; Used and Free come straight from that row,
        /// so they need not add up to Total.
        /// </summary>
        private static MetricCore UnixMemory()
        {
            string result = "";
            var escapedArgs = "free -m";

            // The file name given to this constructor is overwritten below, so bash runs the
            // command.
            ProcessStartInfo processStartInfo = new("free -m");
            processStartInfo.FileName = "/bin/bash";
            processStartInfo.Arguments = $"-c \"{escapedArgs}\"";
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.UseShellExecute = false;
            processStartInfo.CreateNoWindow = true;

            using (var process = Process.Start(processStartInfo))
            {
                result = process.StandardOutput.ReadToEnd();
                Console.WriteLine(result);
            }

            var lines = result.Split("\n");
            var memory = lines[1].Split(" ", StringSplitOptions.RemoveEmptyEntries);

            var stats = new MetricCore
            {
                Total = Math.Round(double.Parse(memory[1])),
                Used = Math.Round(double.Parse(memory[2])),
                Free = Math.Round(double.Parse(memory[3]))
            };

            return stats;
        }

        /// <summary>
        /// Samples this process's processor time 500 ms apart and divides the CPU time used by the
        /// elapsed time times the core count: 400 ms of CPU over 500 ms on 4 cores gives
        /// 400/(4*500) = 0.2, returned as 20.
        /// </summary>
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

        /// <summary>
        /// Only macOS and Linux count as Unix here; any other platform takes the wmic path.
        /// </summary>
        private static bool IsUnix()
        {
            return RuntimeInformation.IsOSPlatform(OSPlatform.OSX) || RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
        }
    }
}
