/*
 * Maps the Assign.Assignment table as an Entity Framework Core entity, with scalar columns for
 * course, group, term, scheduling, repeat and upload settings, plus navigation properties to
 * related exports, sessions, files, groups, messages, enrollments, titles and stats. The
 * constructor fills every collection with an empty HashSet, so new entities can take related rows
 * without null checks.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Assignment", Schema = "Assign")]
    public class Assignment
    {
        public Assignment()
        {
            AssignmentExport = new HashSet<AssignmentExport>();
            AssignmentSession = new HashSet<AssignmentSession>();
            AssignmentFile2 = new HashSet<AssignmentFile2>();
            AssignmentGroup = new HashSet<AssignmentGroup>();
            AssignmentMessage = new HashSet<AssignmentMessage>();
            AssignmentEnrollment = new HashSet<AssignmentEnrollment>();
            AssignmentTitle = new HashSet<AssignmentTitle>();
        }

        [Key]
        public int AssignmentId { get; set; }
        public int CourseId { get; set; }
        public bool Deleted { get; set; }
        public bool Publish { get; set; }
        /// <summary>
        /// Nullable, so an assignment may exist without a group; the same holds for ContainerId
        /// below.
        /// </summary>
        public int? GroupId { get; set; }
        public int Completion { get; set; }
        public int DateLimit { get; set; }
        public int EnrollType { get; set; }
        public int Repeat { get; set; }
        public int Result { get; set; }
        public int UploadSize { get; set; }
        public int UploadType { get; set; }
        public int? ContainerId { get; set; }
        public int TermId { get; set; }
        /// <summary>
        /// The datetime column type maps to SQL Server datetime rather than datetime2, so stored
        /// values are rounded to about 1/300 second and must fall on or after 1753.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime DateEnd { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime DateStart { get; set; }
        public int RepeatMax { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public virtual ICollection<AssignmentExport> AssignmentExport { get; set; }
        public virtual Container Container { get; set; }
        public virtual Course Course { get; set; }
        public virtual Group Group { get; set; }
        public virtual Term Term { get; set; }
        public virtual ICollection<AssignmentSession> AssignmentSession { get; set; }
        public virtual ICollection<AssignmentFile2> AssignmentFile2 { get; set; }
        public virtual ICollection<AssignmentGroup> AssignmentGroup { get; set; }
        /// <summary>
        /// A single reference rather than a collection, so each assignment links to at most one
        /// stats row.
        /// </summary>
        public virtual AssignmentStats AssignmentStats { get; set; }
        public virtual ICollection<AssignmentMessage> AssignmentMessage { get; set; }
        public virtual ICollection<AssignmentEnrollment> AssignmentEnrollment { get; set; }
        public virtual ICollection<AssignmentTitle> AssignmentTitle { get; set; }
    }
}
