/*
 * Gathers a meeting's limits and permissions for users and guests into one row keyed by the
 * meeting id, reached through Meeting.MeetingUsersPolicies.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Bbb;

[Table("meeting_usersPolicies")]
[Index("MeetingId", Name = "idx_meeting_usersPolicies_meetingId")]
public class MeetingUsersPolicies
{
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; }

    /// <summary>
    /// The numeric limits are int? with no range attributes, so null, zero and negative values can
    /// all be stored, and the code that reads them decides what each means.
    /// </summary>
    [Column("maxUsers")]
    public int? MaxUsers { get; set; }

    [Column("maxUserConcurrentAccesses")]
    public int? MaxUserConcurrentAccesses { get; set; }

    [Column("webcamsOnlyForModerator")]
    public bool? WebcamsOnlyForModerator { get; set; }

    [Column("userCameraCap")]
    public int? UserCameraCap { get; set; }

    /// <summary>
    /// GuestPolicy and MeetingLayout are free strings capped at 100 characters, and this mapping
    /// does not restrict them to a set of allowed values.
    /// </summary>
    [Column("guestPolicy")]
    [StringLength(100)]
    public string GuestPolicy { get; set; }

    [Column("guestLobbyMessage")]
    public string GuestLobbyMessage { get; set; }

    [Column("meetingLayout")]
    [StringLength(100)]
    public string MeetingLayout { get; set; }

    [Column("allowModsToUnmuteUsers")]
    public bool? AllowModsToUnmuteUsers { get; set; }

    [Column("allowModsToEjectCameras")]
    public bool? AllowModsToEjectCameras { get; set; }

    [Column("authenticatedGuest")]
    public bool? AuthenticatedGuest { get; set; }

    [Column("allowPromoteGuestToModerator")]
    public bool? AllowPromoteGuestToModerator { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("MeetingUsersPolicies")]
    public virtual Meeting Meeting { get; set; }
}
