/*
 * Maps the SessionId a user holds on a shared note within a meeting. The key of meeting, note and
 * user allows at most one SessionId per user per note, and every row links to both its Meeting and
 * its User.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[PrimaryKey("MeetingId", "SharedNotesExtId", "UserId")]
[Table("sharedNotes_session")]
[Index("MeetingId", "UserId", Name = "sharedNotes_session_userId")]
[Index("UserId", "MeetingId", Name = "sharedNotes_session_userId_rev")]
public class SharedNotesSession
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("sharedNotesExtId")]
    [StringLength(25)]
    public string SharedNotesExtId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("sessionId")]
    [StringLength(50)]
    public string SessionId { get; set; } = null!;

    [ForeignKey("MeetingId")]
    [InverseProperty("SharedNotesSession")]
    public virtual Meeting Meeting { get; set; } = null!;

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("SharedNotesSession")]
    public virtual User User { get; set; } = null!;
}
