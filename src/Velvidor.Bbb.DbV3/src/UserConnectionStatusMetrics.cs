/*
 * Aggregates connection observations per user and per status string. Status is the third key part,
 * so a user in a meeting has at most one row for each distinct status, carrying its occurrence
 * count, its first and last occurrence times, and the lowest, highest and latest round trip time.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_connectionStatusMetrics")]
[PrimaryKey("MeetingId", "UserId", "Status")]
[Index("UserId", "MeetingId", Name = "idx_user_connectionStatusMetrics_pk_reverse")]
public partial class UserConnectionStatusMetrics
{
    /// <summary>
    /// Lookups by meeting and user use the leading key columns, while the reverse index serves
    /// lookups that start from the user.
    /// </summary>
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Key]
    [Column("status")]
    [StringLength(25)]
    public string Status { get; set; } = null!;

    [Column("occurrencesCount")]
    public int? OccurrencesCount { get; set; }

    [Column("firstOccurrenceAt")]
    public DateTime? FirstOccurrenceAt { get; set; }

    [Column("lastOccurrenceAt")]
    public DateTime? LastOccurrenceAt { get; set; }

    [Column("lowestNetworkRttInMs")]
    public decimal? LowestNetworkRttInMs { get; set; }

    [Column("highestNetworkRttInMs")]
    public decimal? HighestNetworkRttInMs { get; set; }

    [Column("lastNetworkRttInMs")]
    public decimal? LastNetworkRttInMs { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserConnectionStatusMetrics")]
    public virtual User User { get; set; } = null!;
}
