/*
 * Stores free-form name and value pairs for meetings, one row per name for each meeting.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

/// <summary>
/// With meetingId and name as the key, a name that already exists for a meeting must be updated in
/// place, because inserting it again fails. Names are capped at 255 characters and values at 1000.
/// </summary>
[PrimaryKey("MeetingId", "Name")]
[Table("meeting_metadata")]
[Index("MeetingId", Name = "idx_meeting_metadata_meetingId")]
public class MeetingMetadata
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    [Key]
    [Column("name")]
    [StringLength(255)]
    public string Name { get; set; }

    [Column("value")]
    [StringLength(1000)]
    public string Value { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingMetadata")]
    public virtual Meeting Meeting { get; set; }
}
