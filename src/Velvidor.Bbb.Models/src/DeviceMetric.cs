namespace Velvidor.Bbb
{
    /// <summary>Memory and storage use of the host: percentages, and free and total in megabytes.</summary>
    public class DeviceMetric
    {
        public int Memory { get; set; }
        public double MemoryFree { get; set; }
        public double MemoryTotal { get; set; }
        public int Storage { get; set; }
        public double StorageFree { get; set; }
        public double StorageTotal { get; set; }
        public int Process { get; set; }
        public int Network { get; set; }
    }

    /// <summary>Total, free and used amount of one resource, in megabytes.</summary>
    public class MetricCore
    {
        public double Total { get; set; }
        public double Free { get; set; }
        public double Used { get; set; }
    }

    /// <summary>One drive of the host; sizes in megabytes.</summary>
    public class DeviceDrive
    {
        public string Name { get; set; }
        public string DriveFormat { get; set; }
        public string VolumeLabel { get; set; }
        public bool IsReady { get; set; }
        public long AvailableFreeSpace { get; set; }
        public long TotalFreeSpace { get; set; }
        public long TotalSize { get; set; }
    }
}
