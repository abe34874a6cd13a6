/*
 * Keeps the transcription error for a user in a meeting. The meeting and user key allows a single
 * row, so a later error has to update the existing code, message and update time rather than add
 * another row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_transcriptionError")]
[PrimaryKey("MeetingId", "UserId")]
[Index("MeetingId", Name = "idx_user_transcriptionError_meetingId")]
[Index("UserId", "MeetingId", Name = "idx_user_transcriptionError_pk_reverse")]
public partial class UserTranscriptionError
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("errorCode")]
    [StringLength(255)]
    public string? ErrorCode { get; set; }

    /// <summary>
    /// No length limit is declared for the message, unlike the 255-character error code.
    /// </summary>
    [Column("errorMessage")]
    public string? ErrorMessage { get; set; }

    [Column("lastUpdatedAt")]
    public DateTime? LastUpdatedAt { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserTranscriptionError")]
    public virtual User User { get; set; } = null!;
}
