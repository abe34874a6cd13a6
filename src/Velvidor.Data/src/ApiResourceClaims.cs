/*
 * Entity for a row of `Identity.ApiResourceClaims`. The name `ApiResourceId` makes it the foreign
 * key to `ApiResources` through the `ApiResource` navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ApiResourceClaims", Schema = "Identity")]
    public class ApiResourceClaims
    {
        [Key]
        public int Id { get; set; }
        public int ApiResourceId { get; set; }
        public string Type { get; set; }
        public virtual ApiResources ApiResource { get; set; }
    }
}
