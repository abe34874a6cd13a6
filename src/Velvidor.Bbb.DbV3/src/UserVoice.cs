/*
 * Mirrors a user's voice conference call in a meeting as one row keyed by meeting and user id. It
 * holds caller identity, join, listen-only, mute, talking and floor flags, conference and call
 * session identifiers, call state, and timing.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_voice")]
[PrimaryKey("MeetingId", "UserId")]
[Index("UserId", "MeetingId", Name = "idx_user_voice_pk_reverse")]
[Index("MeetingId", "UserId", "Talking", Name = "idx_user_voice_userId_talking")]
public partial class UserVoice
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("voiceUserId")]
    [StringLength(100)]
    public string? VoiceUserId { get; set; }

    [Column("callerName")]
    [StringLength(100)]
    public string? CallerName { get; set; }

    [Column("callerNum")]
    [StringLength(100)]
    public string? CallerNum { get; set; }

    [Column("callingWith")]
    [StringLength(100)]
    public string? CallingWith { get; set; }

    /// <summary>
    /// Each flag here is nullable, so an unset value reads as null rather than false, and filters
    /// have to treat null explicitly.
    /// </summary>
    [Column("joined")]
    public bool? Joined { get; set; }

    [Column("listenOnly")]
    public bool? ListenOnly { get; set; }

    [Column("muted")]
    public bool? Muted { get; set; }

    [Column("spoke")]
    public bool? Spoke { get; set; }

    /// <summary>
    /// Talking is the third column of an index after meeting and user, so filtering a meeting's
    /// users by talking state can use that index.
    /// </summary>
    [Column("talking")]
    public bool? Talking { get; set; }

    [Column("floor")]
    public bool? Floor { get; set; }

    /// <summary>
    /// The floor time is text of up to 25 characters, not a DateTime, so the database does not
    /// compare or sort it as a date.
    /// </summary>
    [Column("lastFloorTime")]
    [StringLength(25)]
    public string? LastFloorTime { get; set; }

    [Column("voiceConf")]
    [StringLength(100)]
    public string? VoiceConf { get; set; }

    [Column("voiceConfCallSession")]
    [StringLength(50)]
    public string? VoiceConfCallSession { get; set; }

    [Column("voiceConfClientSession")]
    [StringLength(10)]
    public string? VoiceConfClientSession { get; set; }

    [Column("voiceConfCallState")]
    [StringLength(30)]
    public string? VoiceConfCallState { get; set; }

    /// <summary>
    /// StartTime and EndTime are plain long integers beside the DateTime StartedAt and EndedAt, and
    /// nothing in this class links the two forms.
    /// </summary>
    [Column("endTime")]
    public long? EndTime { get; set; }

    [Column("startTime")]
    public long? StartTime { get; set; }

    [Column("voiceActivityAt")]
    public DateTime? VoiceActivityAt { get; set; }

    [Column("startedAt")]
    public DateTime? StartedAt { get; set; }

    [Column("endedAt")]
    public DateTime? EndedAt { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserVoice")]
    public virtual User User { get; set; } = null!;
}
