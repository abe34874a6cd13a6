namespace Velvidor.AspNetCore.HealthChecks;

/// <summary>Drives to check, each with the free megabytes below which it is unhealthy or degraded.</summary>
public class VelvidorDiskStorageOptions
{
    public Dictionary<string, (string DriveName, long MinimumFreeMegabytes, long DegradedOnFreeMegabytes)> ConfiguredDrives { get; } = new();

    /// <summary>Check every drive, instead of stopping at the first one in trouble.</summary>
    public bool CheckAllDrives { get; set; }

    /// <summary>The text of a drive in trouble; actual free megabytes is null for a drive that is not there.</summary>
    public Func<string, long, long?, string> FailedDescription { get; set; } = (drive, minimum, actual) => actual == null
        ? $"Configured drive {drive} is not present on system"
        : $"Minimum configured megabytes for disk {drive} is {minimum} but actual free space are {actual} megabytes";

    public VelvidorDiskStorageOptions AddDrive(string driveName, long minimumFreeMegabytes = 1, long degradedOnFreeMegabytes = 1)
    {
        ConfiguredDrives[driveName] = (driveName, minimumFreeMegabytes, degradedOnFreeMegabytes);
        return this;
    }
}
