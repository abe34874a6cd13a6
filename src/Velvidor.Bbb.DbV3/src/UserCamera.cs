/*
 * Maps the user_camera table, one row per video stream of a user in a meeting, linked back to User
 * through the meeting and user id pair. The index leading with MeetingId lets a meeting's streams
 * be filtered by content type and by the show-as-content flag together.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("user_camera")]
[Index("MeetingId", "ContentType", "ShowAsContent", Name = "idx_user_camera_meeting_contentType")]
[Index("MeetingId", "UserId", Name = "idx_user_camera_userId")]
[Index("UserId", "MeetingId", Name = "idx_user_camera_userId_reverse")]
public partial class UserCamera
{
    /// <summary>
    /// StreamId alone is the key, so one user in a meeting may own several camera rows.
    /// </summary>
    [Key]
    [Column("streamId")]
    [StringLength(150)]
    public string StreamId { get; set; } = null!;

    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("contentType")]
    [StringLength(50)]
    public string? ContentType { get; set; }

    [Column("hasAudio")]
    public bool? HasAudio { get; set; }

    [Column("showAsContent")]
    public bool? ShowAsContent { get; set; }

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("UserCamera")]
    public virtual User User { get; set; } = null!;
}
