/*
 * Stores one claim type and value granted to a role. RoleId is required, so each claim belongs to
 * exactly one Role.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("RoleClaims", Schema = "Us")]
    public class RoleClaims
    {
        [Key]
        public int Id { get; set; }
        public int RoleId { get; set; }
        public string ClaimType { get; set; }
        public string ClaimValue { get; set; }
        public virtual Role Role { get; set; }
    }
}
