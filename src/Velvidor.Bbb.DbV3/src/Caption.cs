/*
 * Maps the caption table, one row per caption text keyed by CaptionId, tied both to its Meeting
 * and to the User who produced it. The two indexes that start with MeetingId and Locale support
 * filtering a meeting's captions by language and then by CreatedAt, with or without CaptionType in
 * between.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("caption")]
[Index("MeetingId", "Locale", "CreatedAt", Name = "idx_caption")]
[Index("MeetingId", "Locale", "CaptionType", "CreatedAt", Name = "idx_caption_captiontype")]
[Index("UserId", "MeetingId", Name = "idx_caption_pk_reverse")]
public partial class Caption
{
    [Key]
    [Column("captionId")]
    [StringLength(100)]
    public string CaptionId { get; set; } = null!;

    [Required]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Required]
    [Column("captionType")]
    [StringLength(100)]
    public string CaptionType { get; set; } = null!;

    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("locale")]
    [StringLength(15)]
    public string? Locale { get; set; }

    [Column("captionText")]
    public string? CaptionText { get; set; }

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    /// <summary>
    /// Both navigations share MeetingId. Meeting uses it alone, while User uses it together with
    /// UserId, so a caption's user must belong to the same meeting as the caption.
    /// </summary>
    [ForeignKey("MeetingId")]
    [InverseProperty("Caption")]
    public virtual Meeting Meeting { get; set; } = null!;

    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("Caption")]
    public virtual User User { get; set; } = null!;
}
