/*
 * Maps Dash.DashboardWidget, the template placement of a Widget in a column of a Dashboard;
 * DashboardService copies these rows into per-user UserWidget rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("DashboardWidget", Schema = "Dash")]
public partial class DashboardWidget
{
    public int ClientId { get; set; }

    public int DashboardId { get; set; }

    public int ColumnId { get; set; }

    public int WidgetId { get; set; }

    [Key]
    public int DWidgetId { get; set; }

    /// <summary>
    /// Position within the column; copied into UserWidget.UWidgetOrder when a user's copy is made.
    /// </summary>
    public int DWidgetOrder { get; set; }

    public bool Enable { get; set; }

    [ForeignKey("ColumnId")]
    [InverseProperty("DashboardWidget")]
    public virtual DashboardColumn Column { get; set; }

    [ForeignKey("DashboardId")]
    [InverseProperty("DashboardWidget")]
    public virtual Dashboard Dashboard { get; set; }

    [ForeignKey("WidgetId")]
    [InverseProperty("DashboardWidget")]
    public virtual Widget Widget { get; set; }

    /// <summary>
    /// Per-user copies that point back to this placement through DWidgetId.
    /// </summary>
    [InverseProperty("DWidget")]
    public virtual ICollection<UserWidget> UserWidget { get; set; } = new HashSet<UserWidget>();
}
