/*
 * Declares the shared shapes for the campus layer. The first carries the nullable ids and names of
 * faculty, department, unit and course plus a coordinator flag. The second holds the term, course,
 * unit, name and publish flag needed to create a group. The third creates groups from that input
 * and deletes them by id.
 */
using System.Linq.Expressions;

namespace Velvidor.Campus
{
    public interface ICourseBase
    {
        public int? FacultyId { get; set; }

        public string FacultyName { get; set; }

        public int? DepartmentId { get; set; }

        public string DepartmentName { get; set; }

        public int? UnitId { get; set; }

        public string UnitName { get; set; }

        public int? CourseId { get; set; }

        public string CourseName { get; set; }

        public bool Coordinator { get; set; }
    }

    public interface IGroupCreate
    {
        int? TermId { get; set; }
        int? CourseId { get; set; }
        int? UnitId { get; set; }
        string Name { get; set; }
        bool Published { get; set; }
    }

    public interface IGroupService
    {
        TResult Create(IGroupCreate model);
        TResult<int?> Delete(int id);
    }
}
