/*
 * Keeps a meeting's recording periods, one row per period, with who started and stopped each one
 * and its recorded time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

/// <summary>
/// Rows are told apart by meeting and start time, so two periods of one meeting that start at the
/// same DateTime collide on the key.
/// </summary>
[PrimaryKey("MeetingId", "StartedAt")]
[Table("meeting_recording")]
[Index("MeetingId", Name = "idx_meeting_recording_meetingId")]
public class MeetingRecording
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    [Key]
    [Column("startedAt")]
    public DateTime StartedAt { get; set; }

    [Column("startedBy")]
    [StringLength(50)]
    public string StartedBy { get; set; }

    /// <summary>
    /// The stop fields and the recorded time are nullable, so a row can be stored with only the
    /// start fields set and filled in later.
    /// </summary>
    [Column("stoppedAt")]
    public DateTime? StoppedAt { get; set; }

    [Column("stoppedBy")]
    [StringLength(50)]
    public string StoppedBy { get; set; }

    [Column("recordedTimeInSeconds")]
    public int? RecordedTimeInSeconds { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingRecording")]
    public virtual Meeting Meeting { get; set; }
}
