using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Table("ApiResources", Schema = "Identity")]
public class ApiResources
{
    [Key] public int Id { get; set; }
    public string Name { get; set; }
    public virtual ICollection<ApiResourceClaims> ApiResourceClaims { get; set; } = new HashSet<ApiResourceClaims>();
    public virtual ICollection<ApiResourceProperties> ApiResourceProperties { get; set; } = new HashSet<ApiResourceProperties>();
    public virtual ICollection<ApiResourceScopes> ApiResourceScopes { get; set; } = new HashSet<ApiResourceScopes>();
    public virtual ICollection<ApiResourceSecrets> ApiResourceSecrets { get; set; } = new HashSet<ApiResourceSecrets>();
}
