/*
 * AutoMapper profile that flattens a GroupTeacher, its Group with Course and Term, and its User
 * into one TeacherView row.
 */
using AutoMapper;
using Velvidor.Data;
namespace Velvidor.Campus
{
    public class TeacherMappers : Profile
    {
        public TeacherMappers()
        {
            RegisterMappers();
        }

        public void RegisterMappers()
        {
            // Members not configured below, such as TeacherId, Coordinator and Score, are filled
            // by AutoMapper's same-name convention.
            CreateMap<GroupTeacher, TeacherView>()
                .ForMember(f => f.CourseName, fv => fv.MapFrom(src => src.Group.Course.Name))
                .ForMember(f => f.TermName, fv => fv.MapFrom(src => src.Group.Term.Year + "-" + src.Group.Term.Name))
                .ForMember(f => f.GroupName, fv => fv.MapFrom(src => src.Group.Name))
                .ForMember(f => f.UName, fv => fv.MapFrom(src => src.User.UName))
                .ForMember(f => f.Name, fv => fv.MapFrom(src => src.User.Name))
                .ForMember(f => f.Surname, fv => fv.MapFrom(src => src.User.Surname))
                .ForMember(f => f.PhotoUrl, fv => fv.MapFrom(src => src.User.PhotoUrl));
        }
    }
}
