/*
 * Maps caption_locale. The composite primary key gives one row per meeting, locale and caption
 * type, and each row records which user created it and when it was created and updated.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("caption_locale")]
[Index("Locale", "MeetingId", "CaptionType", Name = "idx_caption_locale_pk_reverse")]
[Index("CaptionType", "MeetingId", "Locale", Name = "idx_caption_locale_pk_reverse_b")]
[PrimaryKey("MeetingId", "Locale", "CaptionType")]
public partial class CaptionLocale
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("locale")]
    [StringLength(15)]
    public string Locale { get; set; } = null!;

    [Key]
    [Column("captionType")]
    [StringLength(100)]
    public string CaptionType { get; set; } = null!;

    [Column("createdBy")]
    [StringLength(50)]
    public string CreatedBy { get; set; } = null!;

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [Column("updatedAt")]
    public DateTime? UpdatedAt { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("CaptionLocale")]
    public virtual Meeting Meeting { get; set; } = null!;

    /// <summary>
    /// CreatedBy joins MeetingId as a composite foreign key to User, so the creator must be a user
    /// of the same meeting. User reaches these rows through its CaptionLocaleNavigation collection.
    /// </summary>
    [ForeignKey("MeetingId, CreatedBy")]
    [InverseProperty("CaptionLocaleNavigation")]
    public virtual User User { get; set; } = null!;
}
