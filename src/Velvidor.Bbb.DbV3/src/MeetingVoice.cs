/*
 * Stores a meeting's voice fields in a row keyed by the meeting id, at most one row per meeting,
 * reached through Meeting.MeetingVoice.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("meeting_voice")]
[Index("MeetingId", Name = "idx_meeting_voice_meetingId")]
public class MeetingVoice
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    /// <summary>
    /// TelVoice, VoiceConf and DialNumber are strings rather than numbers, so leading zeros and
    /// symbols are kept, and each is capped at 100 characters.
    /// </summary>
    [Column("telVoice")]
    [StringLength(100)]
    public string TelVoice { get; set; }

    [Column("voiceConf")]
    [StringLength(100)]
    public string VoiceConf { get; set; }

    [Column("dialNumber")]
    [StringLength(100)]
    public string DialNumber { get; set; }

    [Column("muteOnStart")]
    public bool? MuteOnStart { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingVoice")]
    public virtual Meeting Meeting { get; set; }
}
