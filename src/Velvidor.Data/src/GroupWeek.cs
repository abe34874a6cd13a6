/*
 * Pairs a group with a Week number; the (GroupId, Week) key lets each pair appear only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("GroupWeek", Schema = "Course")]
    [PrimaryKey(nameof(GroupId), nameof(Week))]
    public class GroupWeek
    {
        public int GroupId { get; set; }
        public int Week { get; set; }
    }
}
