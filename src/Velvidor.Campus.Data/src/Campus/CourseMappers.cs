/*
 * An AutoMapper profile that maps the Course entity to two view models. CourseCore is mapped by
 * naming convention only. CourseViewBase flattens names from the related faculty, department,
 * unit, calendar and term, and counts from the course stats.
 */
using AutoMapper;
using Velvidor.Campus.Models;
using Velvidor.Data;
using Velvidor.Models;
namespace Velvidor.Campus
{
    public class CourseMappers : Profile
    {
        public CourseMappers()
        {
            // The maps are registered during construction, so adding the profile to a mapper
            // configuration is enough.
            RegisterMappers();
        }
        public void RegisterMappers()
        {
            CreateMap<Course, CourseCore>();

            // Each flattened field reads through a navigation property, so the related entity must
            // be available for it to fill. TermName joins the term's year and name with a hyphen,
            // for example year 24 and name "Fall" give "24-Fall".
            CreateMap<Course, CourseViewBase>()
            .ForMember(f => f.FacultyName, fv => fv.MapFrom(src => src.Faculty.FacultyName))
            .ForMember(f => f.DepartmentName, fv => fv.MapFrom(src => src.Department.DepartmentName))
            .ForMember(f => f.UnitName, fv => fv.MapFrom(src => src.Unit.UnitName))
            .ForMember(f => f.GroupCount, fv => fv.MapFrom(src => src.CourseStats.GroupCount))
            .ForMember(f => f.EnrollmentCount, fv => fv.MapFrom(src => src.CourseStats.EnrollmentCount))
            .ForMember(f => f.LessonCount, fv => fv.MapFrom(src => src.CourseStats.LessonCount))
            .ForMember(f => f.CalendarName, fv => fv.MapFrom(src => src.Calendar.Name))
            .ForMember(f => f.TermName, fv => fv.MapFrom(src => src.Term.Year + "-" + src.Term.Name));
        }
    }
}
