/*
 * Maps a user's breakout-room row for Entity Framework Core. MeetingId and UserId form both its
 * key and its foreign key to User, so each user has at most one such row, reached from
 * User.UserBreakoutRoom.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[PrimaryKey("MeetingId", "UserId")]
[Table("user_breakoutRoom")]
[Index("UserId", "MeetingId", Name = "idx_user_breakoutRoom_pk_reverse")]
public class UserBreakoutRoom
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("breakoutRoomId")]
    [StringLength(100)]
    public string? BreakoutRoomId { get; set; }

    [Column("isDefaultName")]
    public bool? IsDefaultName { get; set; }

    [Column("sequence")]
    public int? Sequence { get; set; }

    [Column("shortName")]
    [StringLength(100)]
    public string? ShortName { get; set; }

    [Column("currentlyInRoom")]
    public bool? CurrentlyInRoom { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserBreakoutRoom")]
    public virtual User User { get; set; } = null!;
}
