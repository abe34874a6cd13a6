/*
 * Maps Ntf.TeamUser, one row per user in a team, with creation time and creator fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    /// <summary>
    /// The composite key (TeamId, UserId) lets a user appear only once per team, so inserting the
    /// same pair again fails.
    /// </summary>
    [Table("TeamUser", Schema = "Ntf")]
    [PrimaryKey(nameof(TeamId), nameof(UserId))]
    public class TeamUser
    {
        public int TeamId { get; set; }
        public int UserId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
    }
}
