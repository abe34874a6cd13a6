/*
 * Compares free space on each configured drive with two thresholds and reports Healthy, Degraded
 * or Unhealthy. CheckHealthAsync finds each configured drive among the machine's drives and turns
 * its free space into megabytes. It records a description and a status for any drive below a
 * threshold or not found. GetHealthState then folds those records into one result. Unless
 * CheckAllDrives is set, the scan stops at the first recorded drive.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Velvidor.AspNetCore.HealthChecks;

public class VelvidorDiskStorageHealthCheck : IHealthCheck
{
    private readonly VelvidorDiskStorageOptions _options;

    public VelvidorDiskStorageHealthCheck(VelvidorDiskStorageOptions options)
    {
        _options = options;
    }

    public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
    {
        try
        {
            // âœ… 1. è·å– options ä¸­çš„ç£ç›˜é…ç½®
            var options = _options.ConfiguredDrives;

            // Holds the reading of the last drive found and measured, or 0 if none was, and is the
            // figure the result reports.
            var actualFreeMegabytes = 0L;
            // Created only on the first recorded problem, so null means every checked drive
            // passed; GetHealthState treats null and empty alike.
            List<(string, HealthStatus)>? failedDrivesDescriptions = null;

            // âœ… 2. ä»…å½“ç”¨æˆ·é…ç½®è¿‡ç£ç›˜æ—¶æ‰æ‰§è¡Œæ£€æŸ¥
            if (options.Count > 0)
            {
                var allDrives = DriveInfo.GetDrives();

                foreach (var (DriveName, MinimumFreeMegabytes, DegradedOnFreeMegabytes) in options.Values)
                {
                    // Names are matched ignoring case.
                    var currentDrive = allDrives
                        .FirstOrDefault(drive =>
                            string.Equals(drive.Name, DriveName, StringComparison.InvariantCultureIgnoreCase));

                    if (currentDrive != null)
                    {
                        // è½¬æˆ MB
                        actualFreeMegabytes = currentDrive.AvailableFreeSpace >> 10 >> 10;

                        // âœ… 3. åˆ¤æ–­ä½äºé˜ˆå€¼åˆ™åŠ å…¥å¤±è´¥æè¿°
                        if (actualFreeMegabytes < MinimumFreeMegabytes)
                        {
                            // With a minimum of 1024 and degraded-on of 2048, 900 MB free lands
                            // here as Unhealthy, 1500 MB goes to the Degraded branch, and 3000 MB
                            // records nothing.
                            failedDrivesDescriptions ??= new List<(string, HealthStatus)>();

                            failedDrivesDescriptions.Add(
                                (_options.FailedDescription(DriveName, MinimumFreeMegabytes, actualFreeMegabytes),
                                    HealthStatus.Unhealthy));

                            if (!_options.CheckAllDrives) break;
                        }
                        else if (actualFreeMegabytes < DegradedOnFreeMegabytes)
                        {
                            failedDrivesDescriptions ??= new List<(string, HealthStatus)>();

                            failedDrivesDescriptions.Add(
                                (_options.FailedDescription(DriveName, MinimumFreeMegabytes, actualFreeMegabytes),
                                    HealthStatus.Degraded));

                            if (!_options.CheckAllDrives) break;
                        }
                    }
                    else
                    {
                        // A configured drive absent from the machine counts as Degraded, and its
                        // description gets no free-space figure.
                        failedDrivesDescriptions ??= new List<(string, HealthStatus)>();

                        failedDrivesDescriptions.Add(
                            (_options.FailedDescription(DriveName, MinimumFreeMegabytes, null),
                                HealthStatus.Degraded));

                        if (!_options.CheckAllDrives) break;
                    }
                }
            }

            // âœ… 4. call your original logic
            var result = GetHealthState(failedDrivesDescriptions, actualFreeMegabytes, context);

            return Task.FromResult(result);
        }
        catch (Exception e)
        {
            // Any exception gives the failure status set on the registration and carries the
            // exception.
            var result = new HealthCheckResult(context.Registration.FailureStatus, exception: e);
            return Task.FromResult(result);
        }
    }


    /// <summary>
    /// An Unhealthy entry makes the whole result Unhealthy, otherwise entries mean Degraded;
    /// entries are joined with semicolons, and every outcome carries the megabyte figure as data.
    /// </summary>
    public HealthCheckResult GetHealthState(List<(string, HealthStatus)>? instance, long actualFreeMegabytes,
        HealthCheckContext context)
    {
        var data = new Dictionary<string, object>();
        data.Add("ActualFreeMegabytes", actualFreeMegabytes);

        return instance == null || instance.Count == 0
            ? HealthCheckResult.Healthy($"{actualFreeMegabytes.ToString("N0")} mb free", data)
            : instance.Any(t => t.Item2 == HealthStatus.Unhealthy)
                ? new HealthCheckResult(HealthStatus.Unhealthy, string.Join("; ", instance), null, data)
                : new HealthCheckResult(HealthStatus.Degraded, string.Join("; ", instance), null, data);
    }
}
