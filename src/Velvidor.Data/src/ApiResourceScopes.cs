/*
 * Entity for a row of `Identity.ApiResourceScopes`. `ApiResourceId` is the foreign key found by
 * convention for the `ApiResource` navigation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ApiResourceScopes", Schema = "Identity")]
    public class ApiResourceScopes
    {
        [Key]
        public int Id { get; set; }
        public int ApiResourceId { get; set; }
        public string Scope { get; set; }
        public virtual ApiResources ApiResource { get; set; }
    }
}
