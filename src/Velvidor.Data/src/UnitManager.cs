/*
 * Maps Uni.UnitManager, a join row that links a unit to a user.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    /// <summary>
    /// The composite key (UnitId, UserId) links a user to a given unit at most once.
    /// </summary>
    [Table("UnitManager", Schema = "Uni")]
    [PrimaryKey(nameof(UnitId), nameof(UserId))]
    public class UnitManager
    {
        public int UnitId { get; set; }
        public int UserId { get; set; }
        public virtual Unit Unit { get; set; }
        public virtual User User { get; set; }
    }
}
