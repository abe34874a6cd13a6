/*
 * Links a user to a group as a teacher. The row also carries that teacher's activity counters,
 * durations, score and coordinator flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("GroupTeacher", Schema = "Course")]
    [PrimaryKey(nameof(GroupId), nameof(UserId))]
    public class GroupTeacher
    {
        public int GroupId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// CourseId and TeacherId are plain columns; this class declares no navigation for them.
        /// </summary>
        public int CourseId { get; set; }
        public int TeacherId { get; set; }
        public int AnnounceCount { get; set; }
        public int AssignmentCount { get; set; }
        public int ContentCount { get; set; }
        public bool Coordinator { get; set; }
        public int DiscussionCount { get; set; }
        public int DurationLive { get; set; }
        public int DurationTotal { get; set; }
        public int ExamCount { get; set; }
        public int? ImportId { get; set; }
        public int Score { get; set; }
        public int VClassCount { get; set; }
        public virtual Group Group { get; set; }
        public virtual User User { get; set; }
    }
}
