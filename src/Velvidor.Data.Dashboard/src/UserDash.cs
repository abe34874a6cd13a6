/*
 * Maps Us.UserDash, a company- and optionally user-level placement of a DashWidget with its own
 * Container, COrder and Enable flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("UserDash", Schema = "Us")]
public partial class UserDash
{
    public int CompanyId { get; set; }

    /// <summary>
    /// Refers to DashWidget.WidgetId, not to a Dash.Widget row.
    /// </summary>
    public int WidgetId { get; set; }

    public int? UserId { get; set; }

    [Key]
    public int UWidgetId { get; set; }

    public bool Enable { get; set; }

    [Required]
    [StringLength(50)]
    public string Container { get; set; }

    public int COrder { get; set; }

    [ForeignKey("WidgetId")]
    [InverseProperty("UserDash")]
    public virtual DashWidget Widget { get; set; }
}
