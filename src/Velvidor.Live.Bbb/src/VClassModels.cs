namespace Velvidor.Models
{
    /// <summary>
    /// Where now stands against a class's open window (start minus BeforeStartTime to end plus
    /// AfterEndTime): -1 not yet open, 0 open, 1 over. Each caller names the three values its own way.
    /// </summary>
    public enum VCStarted
    {
        Will = -1, Before = -1, ToSoonly = -1,
        Started = 0, Now = 0, Active = 0,
        Done = 1, Past = 1, Tooolate = 1
    }

    /// <summary>
    /// Replay state of a virtual class; the value is stored as VClass.Status (2 ended and being
    /// packed, 3 packed with a playback Url, 4 never held, 5 packing failed).
    /// </summary>
    public enum VCStatus
    {
        Packaging = 2, MeetingBeingPacked = 2,
        Success = 3, MeetingPacked = 3,
        NotStarted = 4, MeetingNotStarted = 4,
        Error = 5, ErrorOnMeeting = 5
    }

    /// <summary>Result of creating a class's meeting: the new meeting key and whether it was added now.</summary>
    public class VCCreated : TResult
    {
        public Guid? ImportGuid { get; set; }
        public string ImportKey { get; set; }
        public bool Added { get; set; }
    }

    /// <summary>Result of joining a class: the join link.</summary>
    public class VCJoined : TResult
    {
        public string Url { get; set; }
        public Guid? ImportGuid { get; set; } public string Key { get; set; }
    }

    /// <summary>Result of a replay request: the playback link, or the recordings to choose from.</summary>
    public class VCReplay : TResult
    {
        public string ImportKey { get; set; }
        public string Url { get; set; }
        public VCStatus Status { get; set; }
        public List<VCRecord> Records { get; set; } = new();
    }
}
