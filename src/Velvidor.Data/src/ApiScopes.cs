/*
 * Entity for a row of `Identity.ApiScopes`, the parent of scope claim and scope property rows
 * linked by `ScopeId`.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ApiScopes", Schema = "Identity")]
    public class ApiScopes
    {
        /// <summary>
        /// The collections are created here so they are never null, on new or loaded scopes alike.
        /// </summary>
        public ApiScopes()
        {
            ApiScopeClaims = new HashSet<ApiScopeClaims>();
            ApiScopeProperties = new HashSet<ApiScopeProperties>();
        }

        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<ApiScopeClaims> ApiScopeClaims { get; set; }
        public virtual ICollection<ApiScopeProperties> ApiScopeProperties { get; set; }
    }
}
