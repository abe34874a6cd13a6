/*
 * Maps Dash.UserWidget, a user's copy of a DashboardWidget placement; DashboardService edits these
 * rows, not the template, when a user moves, hides or shows a widget.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("UserWidget", Schema = "Dash")]
public partial class UserWidget
{
    public int CompanyId { get; set; }

    public int DashboardId { get; set; }

    public int? UserId { get; set; }

    /// <summary>
    /// Starts as the template's column and is changed by DashboardService.Save when the user saves
    /// a new layout.
    /// </summary>
    public int ColumnId { get; set; }

    public int WidgetId { get; set; }

    public int DWidgetId { get; set; }

    [Key]
    public int UWidgetId { get; set; }

    public int UWidgetOrder { get; set; }

    public bool Enable { get; set; }

    [ForeignKey("DWidgetId")]
    [InverseProperty("UserWidget")]
    public virtual DashboardWidget DWidget { get; set; }

    [ForeignKey("WidgetId")]
    [InverseProperty("UserWidget")]
    public virtual Widget Widget { get; set; }
}
