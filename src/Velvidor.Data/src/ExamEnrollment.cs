/*
 * Maps Exam.ExamEnrollment, one user's standing for one exam in a course group: assignment,
 * attempt counts and dates, and excuse handling. Answers, archived answers and exam sessions link
 * to it through four child collections.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ExamEnrollment", Schema = "Exam")]
    public class ExamEnrollment
    {
        /// <summary>
        /// All four collections start empty, so a new exam enrollment can collect answers and
        /// sessions before it is saved.
        /// </summary>
        public ExamEnrollment()
        {
            QuestionAnswerArchive2 = new HashSet<QuestionAnswerArchive2>();
            ExamSession = new HashSet<ExamSession>();
            QuestionAnswerArchive = new HashSet<QuestionAnswerArchive>();
            QuestionAnswer = new HashSet<QuestionAnswer>();
        }

        /// <summary>
        /// [Key] makes EnrollmentId this table's primary key; CEId is a separate column.
        /// </summary>
        [Key]
        public int EnrollmentId { get; set; }
        public int CEId { get; set; }
        public int UserId { get; set; }
        public int ExamId { get; set; }
        public int Status { get; set; }
        public bool Assigned { get; set; }
        public int CourseId { get; set; }
        public int GroupId { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AssignedDate { get; set; }
        public int? AssignerUId { get; set; }
        public string AssignerUName { get; set; }
        /// <summary>
        /// The datetime column type on the dates below sets their stored precision and range, not
        /// .NET DateTime's.
        /// </summary>
        public int AttCount { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AttFirst { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AttLast { get; set; }
        public bool ExcuseAccepted { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? ExcuseAcceptedDate { get; set; }
        public int? ExcuseAccepterUId { get; set; }
        public string ExcuseAccepterUName { get; set; }
        public bool ExcuseRequest { get; set; }
        /// <summary>
        /// SessionId is nullable, and this class declares no navigation for it.
        /// </summary>
        public int? SessionId { get; set; }
        public virtual Enrollment CE { get; set; }
        public virtual Course Course { get; set; }
        public virtual Exam Exam { get; set; }
        public virtual Group Group { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<QuestionAnswerArchive2> QuestionAnswerArchive2 { get; set; }
        public virtual ICollection<ExamSession> ExamSession { get; set; }
        public virtual ICollection<QuestionAnswerArchive> QuestionAnswerArchive { get; set; }
        public virtual ICollection<QuestionAnswer> QuestionAnswer { get; set; }
    }
}
