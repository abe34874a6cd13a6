/*
 * Maps one content item in Content.Content. It is owned by a course and can optionally be placed
 * in a container, group, term and stored file. The constructor initialises the title, session,
 * enrollment and group collections so they are never null on a new instance. ContentStats is a
 * one-to-one record keyed by ContentId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    [Table("Content", Schema = "Content")]
    public class Content
    {
        public Content()
        {
            ContentTitle = new HashSet<ContentTitle>();
            ContentSession = new HashSet<ContentSession>();
            ContentEnrollment = new HashSet<ContentEnrollment>();
            ContentGroup = new HashSet<ContentGroup>();
        }

        [Key]
        public int ContentId { get; set; }
        /// <summary>
        /// ContainerId, GroupId, FileId and TermId are nullable, which makes those links optional;
        /// CourseId and TypeId are required.
        /// </summary>
        public int? ContainerId { get; set; }
        public int? GroupId { get; set; }
        public int Publish { get; set; }
        public bool Deleted { get; set; }
        public int CourseId { get; set; }
        public int TypeId { get; set; }
        public int ContentIndex { get; set; }
        public string Name { get; set; }
        public int WeekStart { get; set; }
        public int WeekEnd { get; set; }
        public int Completion { get; set; }
        public bool Download { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Points at StorageFile through the File navigation, not at ContentFile.
        /// </summary>
        public int? FileId { get; set; }
        public int? TermId { get; set; }
        public int Duration { get; set; }
        public int OpenFormat { get; set; }
        public string Url { get; set; }
        public virtual Container Container { get; set; }
        public virtual Course Course { get; set; }
        public virtual StorageFile File { get; set; }
        public virtual Group Group { get; set; }
        public virtual Term Term { get; set; }
        public virtual ContentType Type { get; set; }
        public virtual ICollection<ContentTitle> ContentTitle { get; set; }
        public virtual ContentStats ContentStats { get; set; }
        public virtual ICollection<ContentSession> ContentSession { get; set; }
        public virtual ICollection<ContentEnrollment> ContentEnrollment { get; set; }
        /// <summary>
        /// ContentGroup is a separate many-to-many link to groups, independent of the single
        /// optional GroupId.
        /// </summary>
        public virtual ICollection<ContentGroup> ContentGroup { get; set; }
    }
}
