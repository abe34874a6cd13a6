/*
 * Integer counts of recordings, both in total and at each lifecycle stage from ended through
 * published, unpublished and deleted. Each counter is independent and starts at zero, and nothing
 * requires the stage counts to add up to RecordTotal.
 */
namespace Velvidor.Bbb
{
    public class RecordingMetrics
    {
        public int RecordTotal { get; set; }
        public int RecordEnded { get; set; }
        public int RecordRecorded { get; set; }
        public int RecordArchived { get; set; }
        public int RecordSanity { get; set; }
        public int RecordProcessing { get; set; }
        public int RecordProcessed { get; set; }
        public int RecordPublishing { get; set; }
        public int RecordPublished { get; set; }
        public int RecordUnpublished { get; set; }
        public int RecordDeleted { get; set; }
    }
}
