/*
 * Holds a meeting's breakout settings in a meeting_breakout row keyed by that meeting's id, so
 * there is at most one such row per meeting, reached through Meeting.MeetingBreakout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("meeting_breakout")]
[Index("MeetingId", Name = "idx_meeting_breakout_meetingId")]
public class MeetingBreakout
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    /// <summary>
    /// ParentId is a plain column, and this class declares no foreign key or navigation for it, so
    /// this mapping does not check that it names an existing meeting.
    /// </summary>
    [Column("parentId")]
    [StringLength(100)]
    public string ParentId { get; set; }

    [Column("sequence")]
    public int? Sequence { get; set; }

    [Column("freeJoin")]
    public bool? FreeJoin { get; set; }

    /// <summary>
    /// Room identifiers are kept as a PostgreSQL varchar array on this row, not as rows of their
    /// own.
    /// </summary>
    [Column("breakoutRooms", TypeName = "character varying[]")]
    public List<string> BreakoutRooms { get; set; }

    [Column("record")]
    public bool? Record { get; set; }

    [Column("privateChatEnabled")]
    public bool? PrivateChatEnabled { get; set; }

    [Column("captureNotes")]
    public bool? CaptureNotes { get; set; }

    [Column("captureSlides")]
    public bool? CaptureSlides { get; set; }

    [Column("captureNotesFilename")]
    [StringLength(100)]
    public string CaptureNotesFilename { get; set; }

    [Column("captureSlidesFilename")]
    [StringLength(100)]
    public string CaptureSlidesFilename { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingBreakout")]
    public virtual Meeting Meeting { get; set; }
}
