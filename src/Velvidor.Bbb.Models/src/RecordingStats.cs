using System;
using System.Collections.Generic;

namespace Velvidor.Bbb
{
    /// <summary>Recording count, in total and per state.</summary>
    public class RecordingStats
    {
        public int Total { get; set; }
        public List<StateStats> States { get; set; }
    }

    /// <summary>How many recordings of one state are in each status.</summary>
    public class StateStats
    {
        public RecordState State { get; set; }
        public int Total { get; set; }
        public int Wait { get; set; }
        public int Process { get; set; }
        public int Done { get; set; }
        public int Fail { get; set; }
        public int NoRecord { get; set; }
    }

    /// <summary>A recording in short form.</summary>
    public class RecordStateView
    {
        public string RecordId { get; set; }
        public string MeetingId { get; set; }
        public string Name { get; set; }
        public RecordState State { get; set; }
        public StateStatus Status { get; set; }
    }

    /// <summary>One status file of a recording; Result is the file's extension (done, fail, ...).</summary>
    public class RecordFile
    {
        public string State { get; set; }
        public string RecordId { get; set; }
        public string Status { get; set; }
        public DateTime StepTime { get; set; }
        public string Result { get; set; }
    }
}
