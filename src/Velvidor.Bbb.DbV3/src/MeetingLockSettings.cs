/*
 * Records a meeting's lock settings as a row of nullable flags keyed by the meeting id, at most
 * one row per meeting, reached through Meeting.MeetingLockSettings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("meeting_lockSettings")]
[Index("MeetingId", Name = "idx_meeting_lockSettings_meetingId")]
public class MeetingLockSettings
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    /// <summary>
    /// Each flag is bool?, so a column can hold null as well as true or false. This mapping does
    /// not turn null into false, so the code that reads these flags must decide what null means.
    /// </summary>
    [Column("disableCam")]
    public bool? DisableCam { get; set; }

    [Column("disableMic")]
    public bool? DisableMic { get; set; }

    [Column("disablePrivateChat")]
    public bool? DisablePrivateChat { get; set; }

    [Column("disablePublicChat")]
    public bool? DisablePublicChat { get; set; }

    [Column("disableNotes")]
    public bool? DisableNotes { get; set; }

    [Column("hideUserList")]
    public bool? HideUserList { get; set; }

    [Column("lockOnJoin")]
    public bool? LockOnJoin { get; set; }

    [Column("lockOnJoinConfigurable")]
    public bool? LockOnJoinConfigurable { get; set; }

    [Column("hideViewersCursor")]
    public bool? HideViewersCursor { get; set; }

    [Column("hideViewersAnnotation")]
    public bool? HideViewersAnnotation { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingLockSettings")]
    public virtual Meeting Meeting { get; set; }
}
