/*
 * Records one user's progress on one content item in Content.ContentEnrollment: play totals,
 * attempts, score and status, plus the sessions recorded against it. It links to the content,
 * course, group, user and an Enrollment row. The constructor starts ContentSession as an empty
 * set.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("ContentEnrollment", Schema = "Content")]
    public class ContentEnrollment
    {
        public ContentEnrollment()
        {
            ContentSession = new HashSet<ContentSession>();
        }

        [Key]
        public int EnrollmentId { get; set; }
        /// <summary>
        /// Foreign key to Enrollment through the CE navigation; EnrollmentId above is this row's
        /// own key.
        /// </summary>
        public int CEId { get; set; }
        public int ContentId { get; set; }
        public int GroupId { get; set; }
        public int UserId { get; set; }
        public int PlayTotal { get; set; }
        public Guid UniqueKey { get; set; }
        public int CourseId { get; set; }
        public int AttCount { get; set; }
        /// <summary>
        /// AttFirst and AttLast stay null until they are set, and both are stored as the database
        /// datetime type.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? AttFirst { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? AttLast { get; set; }
        public string PlayData { get; set; }
        public int PlayLast { get; set; }
        public int PlayTime { get; set; }
        public int Score { get; set; }
        public string ScoreData { get; set; }
        public int ScorePercent { get; set; }
        public int Status { get; set; }
        public virtual ICollection<ContentSession> ContentSession { get; set; }
        public virtual Enrollment CE { get; set; }
        public virtual Content Content { get; set; }
        public virtual Course Course { get; set; }
        public virtual Group Group { get; set; }
        public virtual User User { get; set; }
    }
}
