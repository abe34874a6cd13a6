/*
 * Maps a role in the Us schema with its name, description, color and order. It is linked to users,
 * user-role rows and role claims.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Role", Schema = "Us")]
    public class Role
    {
        public Role()
        {
            User = new HashSet<User>();
            UserRoles = new HashSet<UserRoles>();
            RoleClaims = new HashSet<RoleClaims>();
        }

        /// <summary>
        /// DatabaseGeneratedOption.None stops the integer key from being generated, so every new
        /// Role must be given its Id before saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }
        public string Color { get; set; }
        public int Order { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public virtual ICollection<User> User { get; set; }
        public virtual ICollection<UserRoles> UserRoles { get; set; }
        public virtual ICollection<RoleClaims> RoleClaims { get; set; }
    }
}
