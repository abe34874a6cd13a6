/*
 * Maps breakoutRoom_user, which links a user of a meeting to a breakout room and records the times
 * and flags of that assignment. The primary key (BreakoutRoomId, MeetingId, UserId) allows one row
 * per user per room. The two extra indexes begin with MeetingId or with UserId, so lookups that
 * lack the room id still use an index.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("breakoutRoom_user")]
[Index("MeetingId", "UserId", Name = "idx_breakoutRoom_user_meeting_user")]
[Index("UserId", "MeetingId", Name = "idx_breakoutRoom_user_user_meeting")]
[PrimaryKey("BreakoutRoomId", "MeetingId", "UserId")]
public partial class BreakoutRoomUser
{
    [Key]
    [Column("breakoutRoomId")]
    [StringLength(100)]
    public string BreakoutRoomId { get; set; } = null!;

    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    /// <summary>
    /// Carries no StringLength, so unlike the id columns its length is not capped.
    /// </summary>
    [Column("joinURL")]
    public string? JoinUrl { get; set; }

    [Column("assignedAt")]
    public DateTime? AssignedAt { get; set; }

    [Column("joinedAt")]
    public DateTime? JoinedAt { get; set; }

    [Column("inviteDismissedAt")]
    public DateTime? InviteDismissedAt { get; set; }

    [Column("userJoinedSomeRoomAt")]
    public DateTime? UserJoinedSomeRoomAt { get; set; }

    [Column("isLastAssignedRoom")]
    public bool? IsLastAssignedRoom { get; set; }

    [Column("isLastJoinedRoom")]
    public bool? IsLastJoinedRoom { get; set; }

    [Column("isUserCurrentlyInRoom")]
    public bool? IsUserCurrentlyInRoom { get; set; }

    [Column("showInvitation")]
    public bool? ShowInvitation { get; set; }

    [ForeignKey("BreakoutRoomId")]
    [InverseProperty("BreakoutRoomUser")]
    public virtual BreakoutRoom BreakoutRoom { get; set; } = null!;

    /// <summary>
    /// Composite foreign key: MeetingId and UserId together, in this order, must match the key of a
    /// User row. A user is therefore identified only within its meeting.
    /// </summary>
    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("BreakoutRoomUser")]
    public virtual User User { get; set; } = null!;
}
