/*
 * Maps a shared-notes row for Entity Framework Core, identified by the pair of MeetingId and
 * SharedNotesExtId. The same external id may therefore appear once in each of several meetings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[PrimaryKey("MeetingId", "SharedNotesExtId")]
[Table("sharedNotes")]
[Index("SharedNotesExtId", "MeetingId", Name = "idx_sharedNotes_pk_reverse")]
public class SharedNotes
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Key]
    [Column("sharedNotesExtId")]
    [StringLength(25)]
    public string SharedNotesExtId { get; set; } = null!;

    [Column("padId")]
    [StringLength(25)]
    public string PadId { get; set; } = null!;

    [Column("model")]
    [StringLength(25)]
    public string Model { get; set; } = null!;

    [Column("name")]
    [StringLength(25)]
    public string? Name { get; set; }

    [Column("pinned")]
    public bool? Pinned { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("SharedNotes")]
    public virtual Meeting Meeting { get; set; } = null!;
}
