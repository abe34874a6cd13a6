/*
 * Group record keyed by company, unit, course and group ids, with an integer status.
 */
namespace Velvidor.Models
{
    public class GroupCore
    {
        public virtual int CompanyId { get; set; }
        public virtual int UnitId { get; set; }
        public virtual int CourseId { get; set; }
        public virtual int GroupId { get; set; }
        public virtual string Name { get; set; }
        public virtual int Status { get; set; }
    }
    public enum GroupStatus
    {
        /// <summary>
        /// Values start at 1, so a default Status of 0 matches no member.
        /// </summary>
        New = 1,
        Active = 2,
        Completed = 3,
        Canceled = 4
    }
}
