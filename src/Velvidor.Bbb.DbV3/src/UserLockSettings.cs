/*
 * Holds per-user lock overrides in a meeting, one row per meeting and user pair, carrying only a
 * public chat flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_lockSettings")]
[PrimaryKey("MeetingId", "UserId")]
[Index("UserId", "MeetingId", Name = "idx_user_lockSettings_pk_reverse")]
public partial class UserLockSettings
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
    /// Nullable, so a row can leave the flag unset, which is distinct from false.
    /// </summary>
    [Column("disablePublicChat")]
    public bool? DisablePublicChat { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserLockSettings")]
    public virtual User User { get; set; } = null!;
}
