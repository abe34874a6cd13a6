/*
 * Entity for a row of `Identity.ApiResourceSecrets`. `ApiResourceId` ties each value to one
 * `ApiResources` row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ApiResourceSecrets", Schema = "Identity")]
    public class ApiResourceSecrets
    {
        [Key]
        public int Id { get; set; }
        public int ApiResourceId { get; set; }
        public string Value { get; set; }
        public virtual ApiResources ApiResource { get; set; }
    }
}
