/*
 * Maps layout, the display settings of a meeting: layout type, minimized presentation, camera dock
 * placement, size state and aspect ratio, the focused camera, and whether the layout propagates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Bbb;

[Table("layout")]
public partial class Layout
{
    /// <summary>
    /// Serves as both primary key and foreign key to Meeting. A meeting therefore has at most one
    /// layout row, and that row cannot exist without its Meeting.
    /// </summary>
    [Key]
    [Column("meetingId")]
    [StringLength(100)]
    public string MeetingId { get; set; } = null!;

    [Column("currentLayoutType")]
    [StringLength(100)]
    public string? CurrentLayoutType { get; set; }

    [Column("presentationMinimized")]
    public bool? PresentationMinimized { get; set; }

    [Column("cameraDockIsResizing")]
    public bool? CameraDockIsResizing { get; set; }

    [Column("cameraDockPlacement")]
    [StringLength(100)]
    public string? CameraDockPlacement { get; set; }

    [Column("cameraDockAspectRatio")]
    public decimal? CameraDockAspectRatio { get; set; }

    [Column("cameraWithFocus")]
    [StringLength(100)]
    public string? CameraWithFocus { get; set; }

    [Column("propagateLayout")]
    public bool? PropagateLayout { get; set; }

    [Column("updatedAt")]
    public DateTime? UpdatedAt { get; set; }

    [ForeignKey("MeetingId")]
    [InverseProperty("Layout")]
    public virtual Meeting Meeting { get; set; } = null!;
}
