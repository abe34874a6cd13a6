using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("ApiScopes", Schema = "Identity")]
public class ApiScopes
{
    [Key] public int Id { get; set; }
    public string Name { get; set; }
    public virtual ICollection<ApiScopeClaims> ApiScopeClaims { get; set; } = new HashSet<ApiScopeClaims>();
    public virtual ICollection<ApiScopeProperties> ApiScopeProperties { get; set; } = new HashSet<ApiScopeProperties>();
}
