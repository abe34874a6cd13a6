/*
 * Maps Ntf.Team as a key and an Enable flag. TeamUser rows carry a matching TeamId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Team", Schema = "Ntf")]
    public class Team
    {
        [Key]
        public int TeamId { get; set; }
        public bool Enable { get; set; }
    }
}
