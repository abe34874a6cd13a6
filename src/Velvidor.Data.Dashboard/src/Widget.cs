/*
 * Maps Dash.Widget, the catalogue entry for one kind of widget, with its display settings, roles
 * text, and the placements and user copies that refer to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("Widget", Schema = "Dash")]
public partial class Widget
{
    public int ClientId { get; set; }

    [Key]
    public int WidgetId { get; set; }

    [Required]
    [StringLength(50)]
    public string Name { get; set; }

    [Required]
    [StringLength(256)]
    public string Title { get; set; }

    public bool Box { get; set; }

    [StringLength(50)]
    public string BoxIcon { get; set; }

    [StringLength(50)]
    public string BoxColor { get; set; }

    public bool Enable { get; set; }

    public int WidgetOrder { get; set; }

    public bool HasScripts { get; set; }

    [StringLength(1000)]
    public string Roles { get; set; }

    [InverseProperty("Widget")]
    public virtual ICollection<DashboardWidget> DashboardWidget { get; set; } = new HashSet<DashboardWidget>();

    /// <summary>
    /// User copies point here directly by WidgetId as well as through their DashboardWidget, so
    /// both keys must name the same widget.
    /// </summary>
    [InverseProperty("Widget")]
    public virtual ICollection<UserWidget> UserWidget { get; set; } = new HashSet<UserWidget>();
}
