/*
 * Maps an LDAP configuration row with an Enable flag, tied to one required Company through
 * CompanyId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Ldap", Schema = "App")]
    public class Ldap
    {
        [Key]
        public int LdapId { get; set; }
        public bool Enable { get; set; }
        public int CompanyId { get; set; }
        public virtual Company Company { get; set; }
    }
}
