/*
 * Stores free-form parameter and value pairs per user session. The four-part key allows one value
 * for each parameter name under each session token of a user in a meeting. The session token index
 * returns all of a session's parameters at once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_metadata")]
[PrimaryKey("MeetingId", "UserId", "SessionToken", "Parameter")]
[Index("UserId", "MeetingId", Name = "idx_user_metadata_pk_reverse")]
[Index("MeetingId", "UserId", "SessionToken", Name = "idx_user_metadata_sessionToken")]
public partial class UserMetadata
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

    [Key]
    [Column("parameter")]
    [StringLength(255)]
    public string Parameter { get; set; } = null!;

    /// <summary>
    /// Values longer than 1000 characters do not fit the column.
    /// </summary>
    [Column("value")]
    [StringLength(1000)]
    public string? Value { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserMetadata")]
    public virtual User User { get; set; } = null!;
}
