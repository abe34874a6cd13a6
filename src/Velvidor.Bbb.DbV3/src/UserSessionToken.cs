/*
 * Lists the session tokens issued to a user in a meeting, one row per token, with an optional
 * session name, a layout setting, and creation and removal times. The indexes that lead with
 * SessionToken resolve a token back to its meeting and user.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_sessionToken")]
[PrimaryKey("MeetingId", "UserId", "SessionToken")]
[Index("SessionToken", "UserId", "MeetingId", Name = "idx_user_sessionToken_pk_reverse")]
[Index("SessionToken", Name = "idx_user_sessionToken_sessionToken")]
public partial class UserSessionToken
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Key]
    [Column("sessionToken")]
    [StringLength(16)]
    public string SessionToken { get; set; } = null!;

    [Column("sessionName")]
    [StringLength(255)]
    public string? SessionName { get; set; }

    [Column("enforceLayout")]
    [StringLength(50)]
    public string? EnforceLayout { get; set; }

    /// <summary>
    /// Non-nullable, so a value never set is saved as DateTime.MinValue rather than null.
    /// </summary>
    [Column("createdAt")]
    public DateTime CreatedAt { get; set; }

    [Column("removedAt")]
    public DateTime? RemovedAt { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserSessionToken")]
    public virtual User User { get; set; } = null!;
}
