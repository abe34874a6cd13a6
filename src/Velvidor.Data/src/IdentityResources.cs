/*
 * Maps a named identity resource and holds its claim and property rows through two child
 * collections.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("IdentityResources", Schema = "Identity")]
    public class IdentityResources
    {
        /// <summary>
        /// Both collections start empty, so claims and properties can be added to a new resource
        /// before it is saved.
        /// </summary>
        public IdentityResources()
        {
            IdentityResourceClaims = new HashSet<IdentityResourceClaims>();
            IdentityResourceProperties = new HashSet<IdentityResourceProperties>();
        }

        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<IdentityResourceClaims> IdentityResourceClaims { get; set; }
        public virtual ICollection<IdentityResourceProperties> IdentityResourceProperties { get; set; }
    }
}
