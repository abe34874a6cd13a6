/*
 * Maps one revision row of a meeting's shared note. The three-part key allows one row per Rev
 * number of each note in each meeting. Each revision links to its Meeting and, through a composite
 * key, to the User who wrote it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[PrimaryKey("MeetingId", "SharedNotesExtId", "Rev")]
[Table("sharedNotes_rev")]
[Index("SharedNotesExtId", "MeetingId", Name = "idx_sharedNotes_rev_pk_reverse")]
[Index("UserId", "MeetingId", Name = "idx_sharedNotes_rev_user_meeting")]
public class SharedNotesRev
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("sharedNotesExtId")]
    [StringLength(25)]
    public string SharedNotesExtId { get; set; } = null!;

    [Key]
    [Column("rev")]
    public int Rev { get; set; }

    [Column("userId")]
    [StringLength(50)]
    public string UserId { get; set; } = null!;

    [Column("changeset")]
    public string Changeset { get; set; } = null!;

    [Column("start")]
    public int? Start { get; set; }

    [Column("end")]
    public int? End { get; set; }

    [Column("diff")]
    public string? Diff { get; set; }

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("SharedNotesRev")]
    public virtual Meeting Meeting { get; set; } = null!;

    /// <summary>
    /// The comma-separated list forms a composite foreign key whose order must match User's key,
    /// declared as MeetingId then UserId. Because MeetingId is shared with the Meeting link, the
    /// author must belong to the same meeting as the revision.
    /// </summary>
    [ForeignKey("MeetingId, UserId")]
    [InverseProperty("SharedNotesRev")]
    public virtual User User { get; set; } = null!;
}
