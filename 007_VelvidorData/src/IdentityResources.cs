using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("IdentityResources", Schema = "Identity")]
public class IdentityResources
{
    [Key] public int Id { get; set; }
    public string Name { get; set; }
    public virtual ICollection<IdentityResourceClaims> IdentityResourceClaims { get; set; } = new HashSet<IdentityResourceClaims>();
    public virtual ICollection<IdentityResourceProperties> IdentityResourceProperties { get; set; } = new HashSet<IdentityResourceProperties>();
}
