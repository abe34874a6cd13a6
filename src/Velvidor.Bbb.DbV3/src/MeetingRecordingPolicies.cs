/*
 * Holds a meeting's recording policy flags in a row keyed by the meeting id, at most one row per
 * meeting.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("meeting_recordingPolicies")]
public class MeetingRecordingPolicies
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    /// <summary>
    /// Each flag is bool?, so null is a third value apart from true and false. This Record is a
    /// separate column from MeetingBreakout.Record and is not linked to it here.
    /// </summary>
    [Column("record")]
    public bool? Record { get; set; }

    [Column("autoStartRecording")]
    public bool? AutoStartRecording { get; set; }

    [Column("allowStartStopRecording")]
    public bool? AllowStartStopRecording { get; set; }

    [Column("keepEvents")]
    public bool? KeepEvents { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingRecordingPolicies")]
    public virtual Meeting Meeting { get; set; }
}
