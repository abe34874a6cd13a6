/*
 * Entity Framework mapping of table VClass.VClassScheduleGroup: each row, keyed by its own
 * VClassScheduleGroupId, links one Group to one VClassSchedule through GroupId and ScheduleId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("VClassScheduleGroup", Schema = "VClass")]
    public class VClassScheduleGroup
    {
        [Key]
        public int VClassScheduleGroupId { get; set; }
        public int GroupId { get; set; }
        public int ScheduleId { get; set; }
        public virtual Group Group { get; set; }
        public virtual VClassSchedule Schedule { get; set; }
    }
}
