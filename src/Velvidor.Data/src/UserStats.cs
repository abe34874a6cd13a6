/*
 * Maps Us.UserStats, a one-to-one companion of User whose key UserId is also the foreign key to
 * that user.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("UserStats", Schema = "Us")]
    public class UserStats
    {
        [Key]
        public int UserId { get; set; }
        [ForeignKey("UserId")]
        public virtual User User { get; set; }
    }
}
