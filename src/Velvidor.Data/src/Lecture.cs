/*
 * Maps a Uni.Lecture row that belongs to one required Course and is the principal for a collection
 * of exams.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Lecture", Schema = "Uni")]
    public class Lecture
    {
        public Lecture()
        {
            Exam = new HashSet<Exam>();
        }

        [Key]
        public int LectureId { get; set; }
        public int CourseId { get; set; }
        public virtual Course Course { get; set; }
        public virtual ICollection<Exam> Exam { get; set; }
    }
}
