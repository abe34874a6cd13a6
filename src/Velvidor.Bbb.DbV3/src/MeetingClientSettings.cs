/*
 * Stores a meeting's client settings as a single jsonb document in a row keyed by the meeting id,
 * at most one row per meeting.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("meeting_clientSettings")]
public class MeetingClientSettings
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    /// <summary>
    /// The JSON is held as a raw string and is not parsed here, but the jsonb column type makes
    /// PostgreSQL reject text that is not valid JSON.
    /// </summary>
    [Column("clientSettingsJson", TypeName = "jsonb")]
    public string ClientSettingsJson { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingClientSettings")]
    public virtual Meeting Meeting { get; set; }
}
