/*
 * Entity Framework Core entity holding one timestamped snapshot of server counters, keyed by
 * MetricId, which Key exposes for IEdit<Guid>. Meeting, participant and media counts sit beside
 * per-stage recording counts. VelvidorBbbDomainProfile maps MeetingMetrics and RecordingMetrics to
 * and from this type, so each source fills only its same-named properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("ServerMetric", Schema = "velvidor")]
public class ServerMetric : DeviceMetric, IEdit<Guid>
{
    public Guid Key => MetricId;
    [Required, Key]
    public Guid MetricId { get; set; }
    [Required]
    public DateTime MetricDate { get; set; }
    public bool MetricChecked { get; set; }
    public bool MetricSaved { get; set; }
    /// <summary>
    /// The column is limited to 4000 characters, so longer text has to be shortened before it is
    /// saved.
    /// </summary>
    [StringLength(4000)]
    public string? MetricMessage { get; set; }
    public bool MetricSended { get; set; }
    public int MeetingCount { get; set; }
    public int ParticipantCount { get; set; }
    public int ModeratorCount { get; set; }
    public int ViewerCount { get; set; }
    public int VideoCount { get; set; }
    public int ScreenCount { get; set; }
    public int VoiceCount { get; set; }
    public int PresentationCount { get; set; }
    public int PollCount { get; set; }
    public int MessageCount { get; set; }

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
