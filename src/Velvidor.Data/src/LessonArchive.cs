/*
 * Maps Uni.LessonArchive, a record with its own key that holds a LessonId plus term, faculty,
 * department, unit and group links.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("LessonArchive", Schema = "Uni")]
    public class LessonArchive
    {
        [Key]
        public int LessonArchiveId { get; set; }
        public int LessonId { get; set; }
        public int DepartmentId { get; set; }
        public int FacultyId { get; set; }
        /// <summary>
        /// GroupId and UnitId are nullable here, so both links are optional. LessonId has no
        /// navigation in this class.
        /// </summary>
        public int? GroupId { get; set; }
        public int TermId { get; set; }
        public int? UnitId { get; set; }
        public virtual Department Department { get; set; }
        public virtual Faculty Faculty { get; set; }
        public virtual Group Group { get; set; }
        public virtual Term TermNavigation { get; set; }
        public virtual Unit Unit { get; set; }
    }
}
