// Stand-in for AspNetCore.HealthChecks.System: the process allocated memory check and the disk storage check.
using HealthChecks.System;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace HealthChecks.System
{
    /// <summary>Drives to check, each with the free megabytes it must keep.</summary>
    public class DiskStorageOptions
    {
        internal readonly Dictionary<string, long> Drives = new();
        public DiskStorageOptions AddDrive(string driveName, long minimumFreeMegabytes = 1) { Drives[driveName] = minimumFreeMegabytes; return this; }
    }

    public class ProcessAllocatedMemoryHealthCheck(int maximumMegabytesAllocated) : IHealthCheck
    {
        public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            var mb = GC.GetTotalMemory(false) / 1024 / 1024;
            return Task.FromResult(mb > maximumMegabytesAllocated
                ? new HealthCheckResult(context.Registration.FailureStatus, $"Allocated megabytes in memory: {mb} mb")
                : HealthCheckResult.Healthy());
        }
    }

    public class DiskStorageHealthCheck(DiskStorageOptions options) : IHealthCheck
    {
        public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            var drives = DriveInfo.GetDrives();
            var errors = new List<string>();
            foreach (var (name, minimum) in options.Drives)
            {
                var drive = drives.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
                if (drive == null) errors.Add($"Configured drive {name} is not present on system");
                else if (drive.AvailableFreeSpace / 1024 / 1024 < minimum)
                    errors.Add($"Minimum configured megabytes for disk {name} is {minimum} but actual free space are {drive.AvailableFreeSpace / 1024 / 1024} megabytes");
            }
            return Task.FromResult(errors.Count == 0 ? HealthCheckResult.Healthy() : new HealthCheckResult(context.Registration.FailureStatus, string.Join("; ", errors)));
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class SystemHealthCheckBuilderExtensions
    {
        /// <summary>
        /// A maximum of zero or less is accepted here, while the library throws ArgumentException
        /// for it.
        /// </summary>
        public static IHealthChecksBuilder AddProcessAllocatedMemoryHealthCheck(this IHealthChecksBuilder builder, int maximumMegabytesAllocated,
            string name = "process_allocated_memory", HealthStatus? failureStatus = null, IEnumerable<string> tags = null, TimeSpan? timeout = null)
            => builder.Add(new HealthCheckRegistration(name, _ => new ProcessAllocatedMemoryHealthCheck(maximumMegabytesAllocated), failureStatus, tags, timeout));

        public static IHealthChecksBuilder AddDiskStorageHealthCheck(this IHealthChecksBuilder builder, Action<DiskStorageOptions> setup,
            string name = "diskstorage", HealthStatus? failureStatus = null, IEnumerable<string> tags = null, TimeSpan? timeout = null)
        {
            var options = new DiskStorageOptions();
            setup?.Invoke(options);
            return builder.Add(new HealthCheckRegistration(name, _ => new DiskStorageHealthCheck(options), failureStatus, tags, timeout));
        }
    }
}
