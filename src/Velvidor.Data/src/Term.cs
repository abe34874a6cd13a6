/*
 * Maps Calendar.Term, a named term within a calendar, with its year, term number, start and end
 * dates, week count and audit fields. Groups, assignments, questions, content, lessons, courses,
 * exams, imports and online classes point to it. The constructor gives every collection an empty
 * HashSet, so none starts null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Term", Schema = "Calendar")]
    public class Term
    {
        public Term()
        {
            Group = new HashSet<Group>();
            Assignment = new HashSet<Assignment>();
            Question = new HashSet<Question>();
            Content = new HashSet<Content>();
            TermWeek = new HashSet<TermWeek>();
            Lesson = new HashSet<Lesson>();
            LessonArchive = new HashSet<LessonArchive>();
            Course = new HashSet<Course>();
            Exam = new HashSet<Exam>();
            DataImport = new HashSet<DataImport>();
            VClass = new HashSet<VClass>();
            Calendar = new HashSet<Calendar>();
        }

        [Key]
        public int TermId { get; set; }
        public bool SyncEnable { get; set; }
        /// <summary>
        /// Nullable, so Weekly can be unset as well as true or false.
        /// </summary>
        public bool? Weekly { get; set; }
        /// <summary>
        /// CalendarNavigation is the single calendar this term refers to. The Calendar collection
        /// is a separate link, made of calendars that refer to this term.
        /// </summary>
        public int CalendarId { get; set; }
        /// <summary>
        /// WeekId is optional and picks one TermWeek through Week. This link is separate from the
        /// TermWeek collection, whose rows point here through TermWeek.TermId, so setting one does
        /// not set the other.
        /// </summary>
        public int? WeekId { get; set; }
        public bool IsActive { get; set; }
        public string Name { get; set; }
        public int Year { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime CDate { get; set; }
        public int CUId { get; set; }
        public string CUName { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime StartDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime EndDate { get; set; }
        public int TermNo { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime UDate { get; set; }
        public int UUId { get; set; }
        public string UUName { get; set; }
        public int WeeksCount { get; set; }
        public virtual ICollection<Group> Group { get; set; }
        public virtual ICollection<Assignment> Assignment { get; set; }
        public virtual ICollection<Question> Question { get; set; }
        public virtual ICollection<Content> Content { get; set; }
        public virtual ICollection<TermWeek> TermWeek { get; set; }
        public virtual ICollection<Lesson> Lesson { get; set; }
        /// <summary>
        /// An optional one-to-one companion row that shares TermId as its key.
        /// </summary>
        public virtual TermStats TermStats { get; set; }
        public virtual ICollection<LessonArchive> LessonArchive { get; set; }
        public virtual ICollection<Course> Course { get; set; }
        public virtual ICollection<Exam> Exam { get; set; }
        public virtual Calendar CalendarNavigation { get; set; }
        public virtual TermWeek Week { get; set; }
        public virtual ICollection<DataImport> DataImport { get; set; }
        public virtual ICollection<VClass> VClass { get; set; }
        public virtual ICollection<Calendar> Calendar { get; set; }
    }
}
