/*
 * Maps externalVideo, one row per shared external video keyed by ExternalVideoId. Each row holds
 * the video's URL, its sharing times, and the player's rate, position and playing flag. Every row
 * belongs to one Meeting through MeetingId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("externalVideo")]
public partial class ExternalVideo
{
    [Key]
    [Column("externalVideoId")]
    [StringLength(100)]
    public string ExternalVideoId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    /// <summary>
    /// Capped at 500 characters, well above the 100 allowed for ids, so URLs longer than that
    /// cannot be stored.
    /// </summary>
    [Column("externalVideoUrl")]
    [StringLength(500)]
    public string ExternalVideoUrl { get; set; } = null!;

    [Column("startedSharingAt")]
    public DateTime? StartedSharingAt { get; set; }

    [Column("stoppedSharingAt")]
    public DateTime? StoppedSharingAt { get; set; }

    [Column("updatedAt")]
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// Stored as decimals rather than floating point, so the rate and position are kept exactly at
    /// whatever precision the column has.
    /// </summary>
    [Column("playerPlaybackRate")]
    public decimal? PlayerPlaybackRate { get; set; }

    [Column("playerCurrentTime")]
    public decimal? PlayerCurrentTime { get; set; }

    [Column("playerPlaying")]
    public bool? PlayerPlaying { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("ExternalVideo")]
    public virtual Meeting Meeting { get; set; } = null!;
}
