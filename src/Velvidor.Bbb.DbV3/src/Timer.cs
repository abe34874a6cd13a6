/*
 * Maps the timer state of a meeting for Entity Framework Core. MeetingId is both key and foreign
 * key, so each meeting has at most one timer row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("timer")]
public class Timer
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("stopwatch")]
    public bool? Stopwatch { get; set; }

    [Column("running")]
    public bool? Running { get; set; }

    [Column("active")]
    public bool? Active { get; set; }

    /// <summary>
    /// Time, Accumulated and StartedOn map to nullable 64-bit integer columns.
    /// </summary>
    [Column("time")]
    public long? Time { get; set; }

    [Column("accumulated")]
    public long? Accumulated { get; set; }

    [Column("startedOn")]
    public long? StartedOn { get; set; }

    [Column("songTrack")]
    [StringLength(50)]
    public string? SongTrack { get; set; }

    [Column("startedAt")]
    public DateTime? StartedAt { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("Timer")]
    public virtual Meeting Meeting { get; set; } = null!;
}
