/*
 * Minimal course and group selection contract, implemented by GroupBase.
 */
namespace Velvidor.Models
{
    public interface IGroupBase
    {
        int? CourseId { get; set; }
        string CourseName { get; set; }
        int? GroupId { get; set; }
        string GroupName { get; set; }
    }
}
