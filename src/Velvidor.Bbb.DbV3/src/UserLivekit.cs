/*
 * Stores one token per user in a meeting in the livekitToken column, keyed by meeting and user id.
 * The index on the token column finds the row from a token alone.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_livekit")]
[PrimaryKey("MeetingId", "UserId")]
[Index("LivekitToken", Name = "idx_user_livekit_token")]
public partial class UserLivekit
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    /// <summary>
    /// No maximum length is declared for the token.
    /// </summary>
    [Column("livekitToken")]
    public string? LivekitToken { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserLivekit")]
    public virtual User User { get; set; } = null!;
}
