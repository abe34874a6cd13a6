/*
 * Maps VClass.VClassGroup, a join row that assigns a group to an online class.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    /// <summary>
    /// The composite key (VClassId, GroupId) lets a group be assigned to a class only once.
    /// </summary>
    [Table("VClassGroup", Schema = "VClass")]
    [PrimaryKey(nameof(VClassId), nameof(GroupId))]
    public class VClassGroup
    {
        public int VClassId { get; set; }
        public int GroupId { get; set; }
        public virtual Group Group { get; set; }
        public virtual VClass VClass { get; set; }
    }
}
