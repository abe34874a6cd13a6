namespace Velvidor.Bbb
{
    /// <summary>
    /// Processing stage of a recording; its folder under recording/status is the lower-case name of
    /// the stage, except Raw ("ended") and Recording ("recorded"). None, Init and Any are one value:
    /// no stage, which as a filter means any.
    /// </summary>
    public enum RecordState
    {
        None = 0,
        Init = None,
        Any = None,
        Raw,
        Recording,
        Archived,
        Sanity,
        Processed,
        Published,
        Unknown,
        Unpublished,
        Deleted
    }

    /// <summary>Status of one processing step, read from a status file's extension.</summary>
    public enum StateStatus
    {
        Wait,
        Process,
        Done,
        Fail,
        NoRecord
    }
}
