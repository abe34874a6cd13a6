/*
 * Cascading selection-filter contracts: each level adds a nullable selected id and a SelectList of
 * options, chaining faculty to department or unit, then course, then group.
 */
namespace Velvidor.Campus
{
    using Microsoft.AspNetCore.Mvc.Rendering;

    public interface ICourseFilter : IUnitFilter
    {
        int? CourseId { get; set; }
        SelectList CourseList { get; set; }
    }

    /// <summary>
    /// Mirrors ICourseFilter but derives from IUnitFilter2, which repeats IUnitFilter's members as
    /// a separate interface.
    /// </summary>
    public interface ICourseFilter2 : IUnitFilter2
    {
        int? CourseId { get; set; }
        SelectList CourseList { get; set; }
    }

    public interface IDepartmentFilter : IFacultyFilter
    {
        int? DepartmentId { get; set; }

        SelectList DepartmentList { get; set; }
    }

    public interface IFacultyFilter
    {
        int? FacultyId { get; set; }

        SelectList FacultyList { get; set; }
    }

    public interface IGroupFilter : ICourseFilter
    {
        int? GroupId { get; set; }

        SelectList GroupList { get; set; }
    }

    public interface IUnitFilter : IFacultyFilter
    {
        int? UnitId { get; set; }
        SelectList UnitList { get; set; }
    }

    public interface IUnitFilter2 : IFacultyFilter
    {
        int? UnitId { get; set; }
        SelectList UnitList { get; set; }
    }
}
