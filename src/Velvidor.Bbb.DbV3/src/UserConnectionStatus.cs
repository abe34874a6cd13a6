/*
 * Keeps the latest connection health of a user in a meeting as a single row keyed by meeting and
 * user id: when the connection last showed life, the allowed interval for that, the measured round
 * trip time, and a status string with its update time.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_connectionStatus")]
[PrimaryKey("MeetingId", "UserId")]
[Index("MeetingId", Name = "idx_user_connectionStatus_meetingId")]
[Index("UserId", "MeetingId", Name = "idx_user_connectionStatus_pk_reverse")]
public partial class UserConnectionStatus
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
    /// Milliseconds are held as nullable decimals, so fractional values survive and a null is kept
    /// apart from zero.
    /// </summary>
    [Column("connectionAliveAtMaxIntervalMs")]
    public decimal? ConnectionAliveAtMaxIntervalMs { get; set; }

    [Column("connectionAliveAt")]
    public DateTime? ConnectionAliveAt { get; set; }

    [Column("networkRttInMs")]
    public decimal? NetworkRttInMs { get; set; }

    [Column("status")]
    [StringLength(25)]
    public string? Status { get; set; }

    [Column("statusUpdatedAt")]
    public DateTime? StatusUpdatedAt { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserConnectionStatus")]
    public virtual User User { get; set; } = null!;
}
