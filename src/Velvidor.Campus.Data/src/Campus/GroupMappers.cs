/*
 * AutoMapper profile that flattens a Group and its faculty, department, unit, term and GroupStats
 * navigations into GroupView.
 */
using AutoMapper;
using Velvidor.Data;
using Velvidor.Models;

namespace Velvidor.Campus;

public class GroupMappers : Profile
{
    public GroupMappers()
    {
        RegisterMappers();
    }
    public void RegisterMappers()
    {

        // Members not listed, such as CourseCode and CourseName, are filled by AutoMapper's naming
        // convention from Course.Code and Course.Name. Year comes from the term, not the group.
        // Teachers and Schedules receive the comma-joined name strings that GroupView splits into
        // badges.
        CreateMap<Group, GroupView>()
             .ForMember(f => f.FacultyName, fv => fv.MapFrom(src => src.Faculty.FacultyName))
             .ForMember(f => f.DepartmentName, fv => fv.MapFrom(src => src.Department.DepartmentName))
             .ForMember(f => f.UnitName, fv => fv.MapFrom(src => src.Unit.UnitName))
             .ForMember(f => f.UnitName, fv => fv.MapFrom(src => src.Unit.UnitName))
             .ForMember(f => f.UnitName, fv => fv.MapFrom(src => src.Unit.UnitName))
             .ForMember(f => f.Year, fv => fv.MapFrom(src => src.Term.Year))
             .ForMember(f => f.TermName, fv => fv.MapFrom(src => src.Term.Name))
             .ForMember(f => f.Teachers, fv => fv.MapFrom(src => src.GroupStats.TeacherNames))
             .ForMember(f => f.Schedules, fv => fv.MapFrom(src => src.GroupStats.ScheduleNames))
             .ForMember(f => f.EnrollmentCount, fv => fv.MapFrom(src => src.GroupStats.EnrollmentCount))
             .ForMember(f => f.VClassCount, fv => fv.MapFrom(src => src.GroupStats.VClassCount))
             .ForMember(f => f.ExamCount, fv => fv.MapFrom(src => src.GroupStats.ExamCount))
             .ForMember(f => f.AssignmentCount, fv => fv.MapFrom(src => src.GroupStats.AssignmentCount))
             .ForMember(f => f.ContentCount, fv => fv.MapFrom(src => src.GroupStats.ContentCount))
             ;
    }

}
