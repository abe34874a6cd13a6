/*
 * Maps one row of the screenshare table for Entity Framework Core. The row is keyed by
 * ScreenshareId alone and tied to its Meeting through MeetingId. Nullable properties become
 * nullable columns, and StringLength caps each text column's length.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("screenshare")]
[Index("MeetingId", Name = "screenshare_meetingId")]
public class Screenshare
{
    [Key]
    [Column("screenshareId")]
    [StringLength(50)]
    public string ScreenshareId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("voiceConf")]
    [StringLength(50)]
    public string? VoiceConf { get; set; }

    [Column("screenshareConf")]
    [StringLength(50)]
    public string? ScreenshareConf { get; set; }

    [Column("contentType")]
    [StringLength(50)]
    public string? ContentType { get; set; }

    [Column("stream")]
    [StringLength(100)]
    public string? Stream { get; set; }

    [Column("vidWidth")]
    public int? VidWidth { get; set; }

    [Column("vidHeight")]
    public int? VidHeight { get; set; }

    [Column("hasAudio")]
    public bool? HasAudio { get; set; }

    [Column("startedAt")]
    public DateTime? StartedAt { get; set; }

    [Column("stoppedAt")]
    public DateTime? StoppedAt { get; set; }

    /// <summary>
    /// MeetingId is non-nullable, so every screenshare row must reference a meeting, and the
    /// InverseProperty pairs this navigation with Meeting's Screenshare property.
    /// </summary>
    [ForeignKey("MeetingId")]
    [InverseProperty("Screenshare")]
    public virtual Meeting Meeting { get; set; } = null!;
}
