/*
 * Maps App.Title, a title row for one course with an Enable flag and a Revision number. Question
 * and EQuestion rows reference it, and the constructor starts both collections empty so they are
 * never null on a new instance.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Title", Schema = "App")]
    public class Title
    {
        public Title()
        {
            Question = new HashSet<Question>();
            EQuestion = new HashSet<EQuestion>();
        }

        [Key]
        public int TitleId { get; set; }
        public bool Enable { get; set; }
        public int Revision { get; set; }
        public int CourseId { get; set; }
        public virtual ICollection<Question> Question { get; set; }
        public virtual ICollection<EQuestion> EQuestion { get; set; }
        public virtual Course Course { get; set; }
    }
}
