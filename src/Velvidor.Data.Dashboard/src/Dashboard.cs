/*
 * Maps Dash.Dashboard, a layout owned by a client and optionally by a company or user, holding its
 * columns and the widgets placed in them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("Dashboard", Schema = "Dash")]
public partial class Dashboard
{
    public int ClientId { get; set; }

    /// <summary>
    /// DashboardService reads a dashboard only when this equals the tenant's CompanyId.
    /// </summary>
    public int? CompanyId { get; set; }

    public int? UserId { get; set; }

    [Key]
    public int DashboardId { get; set; }

    [Required]
    [StringLength(50)]
    public string Name { get; set; }

    /// <summary>
    /// The database fills this with 2 when an insert leaves it out; see DashboardConfiguration.
    /// </summary>
    public int ColumnsCount { get; set; }

    public bool IsDefault { get; set; }

    public bool Enable { get; set; }

    [StringLength(1000)]
    public string Roles { get; set; }

    [InverseProperty("Dashboard")]
    public virtual ICollection<DashboardColumn> DashboardColumn { get; set; } = new HashSet<DashboardColumn>();

    [InverseProperty("Dashboard")]
    public virtual ICollection<DashboardWidget> DashboardWidget { get; set; } = new HashSet<DashboardWidget>();
}
