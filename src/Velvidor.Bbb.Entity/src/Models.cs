namespace Velvidor.Bbb.Entity
{
    /// <summary>A recording as the scan stores it (the Record collection).</summary>
    public class Record : RecordView
    {
    }

    /// <summary>One sample of the server's metrics (the Metrics and ServerMetric collections).</summary>
    public class ServerMetric : ServerMetricView
    {
    }

    /// <summary>An application installed on the server.</summary>
    public class ServerApp : ServerAppView
    {
    }

    /// <summary>Recording settings of a meeting (from record-meetings).</summary>
    public class MeetingRecording : MeetingRecordingView
    {
    }

    /// <summary>Duration settings of a meeting.</summary>
    public class MeetingDuration
    {
        public long Duration { get; set; }
        public long CreatedTime { get; set; }
        public string CreatedDate { get; set; }
        public long TimeRemaining { get; set; }
    }

    /// <summary>Lock settings of a meeting.</summary>
    public class MeetingLockSettings
    {
        public bool DisableCam { get; set; }
        public bool DisableMic { get; set; }
        public bool DisablePrivateChat { get; set; }
        public bool DisablePublicChat { get; set; }
        public bool DisableNote { get; set; }
        public bool LockedLayout { get; set; }
        public bool LockOnJoin { get; set; }
    }

    /// <summary>The metadata the product passes when it creates a meeting.</summary>
    public class MeetingMetaData
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public int CourseId { get; set; }
        public string CourseName { get; set; }
        public int VClassId { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        public string CDate { get; set; }
    }
}

namespace Velvidor.Bbb.Api
{
    /// <summary>A live meeting of BBB's database with its counts, as the API lists it.</summary>
    public class Meeting : MeetingView
    {
    }
}
