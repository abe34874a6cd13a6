/*
 * Stores one claim type listed under an identity resource.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("IdentityResourceClaims", Schema = "Identity")]
    public class IdentityResourceClaims
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// IdentityResourceId pairs with the IdentityResource navigation by convention. It is
        /// required, so a claim cannot exist without its resource.
        /// </summary>
        public int IdentityResourceId { get; set; }
        public string Type { get; set; }
        public virtual IdentityResources IdentityResource { get; set; }
    }
}
