/*
 * Logs emoji reactions by users in a meeting with their duration, creation and expiry times. The
 * entity is keyless, so EF Core never tracks these rows or saves them through SaveChanges, and
 * nothing makes rows for one user unique. An index on MeetingId, UserId and ExpiresAt serves
 * filtering a user's reactions by expiry.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Keyless]
[Table("user_reaction")]
[Index("MeetingId", "UserId", "ExpiresAt", Name = "idx_user_reaction_userId_createdAt")]
[Index("UserId", "MeetingId", Name = "idx_user_reaction_user_meeting")]
public partial class UserReaction
{
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("reactionEmoji")]
    [StringLength(25)]
    public string? ReactionEmoji { get; set; }

    [Column("durationInSeconds")]
    public int DurationInSeconds { get; set; }

    [Column("createdAt")]
    public DateTime CreatedAt { get; set; }

    [Column("expiresAt")]
    public DateTime? ExpiresAt { get; set; }

    [ForeignKey("MeetingId, UserId")]
    public virtual User User { get; set; } = null!;
}
