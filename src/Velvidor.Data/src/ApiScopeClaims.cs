/*
 * Entity for a row of `Identity.ApiScopeClaims`. The navigation name `Scope` plus the key name
 * `Id` gives `ScopeId`, which is its foreign key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ApiScopeClaims", Schema = "Identity")]
    public class ApiScopeClaims
    {
        [Key]
        public int Id { get; set; }
        public int ScopeId { get; set; }
        public string Type { get; set; }
        public virtual ApiScopes Scope { get; set; }
    }
}
