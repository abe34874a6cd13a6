/*
 * Maps App.Dash, a named record whose Containers text, up to 4000 characters, sits beside its
 * DashWidget rows, which link back through DashWidget.Dash.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data;

[Table("Dash", Schema = "App")]
public partial class Dash
{
    [Key]
    public int DashId { get; set; }

    [Required]
    [StringLength(50)]
    public string Name { get; set; }

    [StringLength(4000)]
    public string Containers { get; set; }

    [InverseProperty("Dash")]
    public virtual ICollection<DashWidget> DashWidget { get; set; } = new HashSet<DashWidget>();
}
