/*
 * Entity for a row of `Identity.ApiScopeProperties`. `ScopeId` is the foreign key to `ApiScopes`
 * through the `Scope` navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ApiScopeProperties", Schema = "Identity")]
    public class ApiScopeProperties
    {
        [Key]
        public int Id { get; set; }
        public int ScopeId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public virtual ApiScopes Scope { get; set; }
    }
}
