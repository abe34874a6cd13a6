/*
 * Groups assignments, content, exams and VClass records under one course in App.Container, with a
 * ContainerIndex and an optional DateStart.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Container", Schema = "App")]
    public class Container
    {
        public Container()
        {
            Assignment = new HashSet<Assignment>();
            Content = new HashSet<Content>();
            Exam = new HashSet<Exam>();
            VClass = new HashSet<VClass>();
        }

        [Key]
        public int ContainerId { get; set; }
        /// <summary>
        /// Required link to Course by convention, through the Course navigation below.
        /// </summary>
        public int CourseId { get; set; }
        public int ContainerIndex { get; set; }
        /// <summary>
        /// Nullable, so a container may have no start date; stored as the database datetime type.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? DateStart { get; set; }
        public virtual ICollection<Assignment> Assignment { get; set; }
        public virtual ICollection<Content> Content { get; set; }
        public virtual Course Course { get; set; }
        public virtual ICollection<Exam> Exam { get; set; }
        public virtual ICollection<VClass> VClass { get; set; }
    }
}
