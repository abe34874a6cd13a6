/*
 * Maps the breakoutRoom table for Entity Framework Core through attributes alone, one row per
 * breakout room. A room may hang under a parent Meeting, and it owns the BreakoutRoomUser rows
 * that assign users to it. Each navigation is paired with its counterpart by InverseProperty, so
 * EF builds one relationship per pair instead of inferring two.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("breakoutRoom")]
[Index("ParentMeetingId", "ExternalId", Name = "idx_breakoutRoom_parentMeetingId")]
public partial class BreakoutRoom
{
    [Key]
    [Column("breakoutRoomId")]
    [StringLength(100)]
    public string BreakoutRoomId { get; set; } = null!;

    /// <summary>
    /// Nullable, so the link to the parent Meeting is optional and a room can exist without one. It
    /// also leads the non-unique index on (ParentMeetingId, ExternalId), which serves lookups by
    /// parent meeting alone or by parent meeting and external id together.
    /// </summary>
    [Column("parentMeetingId")]
    [StringLength(100)]
    public string? ParentMeetingId { get; set; }

    [Column("externalId")]
    [StringLength(100)]
    public string ExternalId { get; set; } = null!;

    [Column("sequence")]
    public decimal? Sequence { get; set; }

    [Column("name")]
    [StringLength(100)]
    public string? Name { get; set; }

    [Column("shortName")]
    [StringLength(100)]
    public string? ShortName { get; set; }

    [Column("isDefaultName")]
    public bool? IsDefaultName { get; set; }

    [Column("freeJoin")]
    public bool? FreeJoin { get; set; }

    [Column("createdAt")]
    public DateTime? CreatedAt { get; set; }

    [Column("startedAt")]
    public DateTime? StartedAt { get; set; }

    [Column("endedAt")]
    public DateTime? EndedAt { get; set; }

    [Column("durationInSeconds")]
    public int? DurationInSeconds { get; set; }

    [Column("sendInvitationToModerators")]
    public bool? SendInvitationToModerators { get; set; }

    [Column("captureNotes")]
    public bool? CaptureNotes { get; set; }

    [Column("captureSlides")]
    public bool? CaptureSlides { get; set; }

    /// <summary>
    /// Starts as an empty list, so callers can add assignments without a null check. EF fills it
    /// from breakoutRoom_user rows whose BreakoutRoomId matches this room.
    /// </summary>
    [InverseProperty("BreakoutRoom")]
    public virtual ICollection<BreakoutRoomUser> BreakoutRoomUser { get; set; } = new List<BreakoutRoomUser>();

    [ForeignKey("ParentMeetingId")]
    [InverseProperty("BreakoutRoom")]
    public virtual Meeting? ParentMeeting { get; set; } = null!;
}
