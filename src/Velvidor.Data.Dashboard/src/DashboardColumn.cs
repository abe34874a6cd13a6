/*
 * Maps Dash.DashboardColumn, one ordered column of a Dashboard with five size values, each given a
 * database default by DashboardColumnConfiguration.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("DashboardColumn", Schema = "Dash")]
public partial class DashboardColumn
{
    public int DashboardId { get; set; }

    [Key]
    public int ColumnId { get; set; }

    public int ColumnOrder { get; set; }

    [Required]
    [StringLength(100)]
    public string Name { get; set; }

    /// <summary>
    /// Defaults are 12 for SizeXs and SizeSm and 6 for SizeMd, SizeLg and SizeXl.
    /// </summary>
    public int SizeXs { get; set; }

    public int SizeSm { get; set; }

    public int SizeMd { get; set; }

    public int SizeLg { get; set; }

    public int SizeXl { get; set; }

    [ForeignKey("DashboardId")]
    [InverseProperty("DashboardColumn")]
    public virtual Dashboard Dashboard { get; set; }

    /// <summary>
    /// Template widget placements in this column; UserWidget rows also store a ColumnId but have no
    /// navigation to it.
    /// </summary>
    [InverseProperty("Column")]
    public virtual ICollection<DashboardWidget> DashboardWidget { get; set; } = new HashSet<DashboardWidget>();
}
