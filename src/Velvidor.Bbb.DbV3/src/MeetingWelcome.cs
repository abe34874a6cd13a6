/*
 * Keeps a meeting's two welcome messages, one general and one for moderators, in a row keyed by
 * the meeting id, at most one row per meeting.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("meeting_welcome")]
[Index("MeetingId", Name = "idx_meeting_welcome_meetingId")]
public class MeetingWelcome
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    /// <summary>
    /// Neither message has a length limit in this mapping, so the columns take text of any size the
    /// provider allows.
    /// </summary>
    [Column("welcomeMsg")]
    public string WelcomeMsg { get; set; }

    [Column("welcomeMsgForModerators")]
    public string WelcomeMsgForModerators { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingWelcome")]
    public virtual Meeting Meeting { get; set; }
}
