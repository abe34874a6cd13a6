/*
 * Maps named groups of users to a meeting, one row per group, with the members listed by external
 * id in a varchar array column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

/// <summary>
/// The composite key makes GroupId unique only within a meeting, so the same group id can appear
/// under different meetings but not twice under one.
/// </summary>
[PrimaryKey("MeetingId", "GroupId")]
[Table("meeting_group")]
[Index("MeetingId", Name = "idx_meeting_group_meetingId")]
public class MeetingGroup
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    [Key]
    [Column("groupId")]
    [StringLength(100)]
    public string GroupId { get; set; }

    [Column("name")]
    [StringLength(100)]
    public string Name { get; set; }

    [Column("usersExtId", TypeName = "character varying[]")]
    public List<string> UsersExtId { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingGroup")]
    public virtual Meeting Meeting { get; set; }
}
