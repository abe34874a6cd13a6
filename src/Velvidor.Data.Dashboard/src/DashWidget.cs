/*
 * Maps App.DashWidget, one widget placed on a Dash: it names a Container and an order within it,
 * and UserDash rows refer to it through their WidgetId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("DashWidget", Schema = "App")]
public partial class DashWidget
{
    /// <summary>
    /// Foreign key to Dash; the Dash navigation below joins through it.
    /// </summary>
    public int DashId { get; set; }

    [Key]
    public int WidgetId { get; set; }

    [Required]
    [StringLength(50)]
    public string Title { get; set; }

    [Required]
    [StringLength(50)]
    public string Url { get; set; }

    public bool Box { get; set; }

    [StringLength(50)]
    public string BoxIcon { get; set; }

    [StringLength(50)]
    public string BoxColor { get; set; }

    public bool Enable { get; set; }

    /// <summary>
    /// Container and COrder together fix the widget's slot; UserDash stores both again for its own
    /// placement.
    /// </summary>
    [Required]
    [StringLength(50)]
    public string Container { get; set; }

    public int COrder { get; set; }

    public bool HasScripts { get; set; }

    [ForeignKey("DashId")]
    [InverseProperty("DashWidget")]
    public virtual Dash Dash { get; set; }

    [InverseProperty("Widget")]
    public virtual ICollection<UserDash> UserDash { get; set; } = new HashSet<UserDash>();
}
