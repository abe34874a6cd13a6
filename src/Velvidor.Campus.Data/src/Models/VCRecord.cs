namespace Velvidor.Models
{
    /// <summary>One recording of a virtual class session as listed to its viewers.</summary>
    public class VCRecord
    {
        public string RecordId { get; set; }
        public int Size { get; set; }
        public long StartTime { get; set; }
        public long EndTime { get; set; }
        public string State { get; set; }
        public int ParticipantsCount { get; set; }
        public bool Published { get; set; }
        public string Url { get; set; }
    }
}
