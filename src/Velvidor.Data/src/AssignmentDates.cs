/*
 * Maps rows of the Assign.AssignmentDates table: one start and end window per assignment and group
 * pair, with both dates stored as SQL datetime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    [Table("AssignmentDates", Schema = "Assign")]
    public class AssignmentDates
    {
        [Key]
        public int AssignmentId { get; set; }
        [Key]
        public int GroupId { get; set; }
        public int CourseId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime StartDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime EndDate { get; set; }
    }
}
