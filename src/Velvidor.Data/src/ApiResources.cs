/*
 * Entity for a row of `Identity.ApiResources`, the parent of the claim, property, scope and secret
 * rows. Each child points back through its `ApiResourceId`.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ApiResources", Schema = "Identity")]
    public class ApiResources
    {
        /// <summary>
        /// The collections start empty rather than null, so a new resource can have children added
        /// before it is saved; Entity Framework fills them when loading.
        /// </summary>
        public ApiResources()
        {
            ApiResourceClaims = new HashSet<ApiResourceClaims>();
            ApiResourceProperties = new HashSet<ApiResourceProperties>();
            ApiResourceScopes = new HashSet<ApiResourceScopes>();
            ApiResourceSecrets = new HashSet<ApiResourceSecrets>();
        }

        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<ApiResourceClaims> ApiResourceClaims { get; set; }
        public virtual ICollection<ApiResourceProperties> ApiResourceProperties { get; set; }
        public virtual ICollection<ApiResourceScopes> ApiResourceScopes { get; set; }
        public virtual ICollection<ApiResourceSecrets> ApiResourceSecrets { get; set; }
    }
}
