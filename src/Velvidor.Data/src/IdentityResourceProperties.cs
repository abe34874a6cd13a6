/*
 * Stores a Key/Value pair attached to one identity resource.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("IdentityResourceProperties", Schema = "Identity")]
    public class IdentityResourceProperties
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The non-nullable IdentityResourceId makes the IdentityResource link required; this class
        /// puts no uniqueness rule on Key.
        /// </summary>
        public int IdentityResourceId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public virtual IdentityResources IdentityResource { get; set; }
    }
}
