/*
 * Holds one client settings document per user in a meeting, with the meeting and user ids forming
 * both the composite key and the foreign key to User.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_clientSettings")]
[PrimaryKey("MeetingId", "UserId")]
[Index("MeetingId", Name = "idx_user_clientSettings_meetingId")]
[Index("UserId", "MeetingId", Name = "idx_user_clientSettings_pk_reverse")]
public partial class UserClientSettings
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
    /// Stored as PostgreSQL jsonb but exposed as a string, so the database parses the text on save
    /// and rejects malformed JSON.
    /// </summary>
    [Column("userClientSettingsJson", TypeName = "jsonb")]
    public string? UserClientSettingsJson { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserClientSettings")]
    public virtual User User { get; set; } = null!;
}
