/*
 * An AutoMapper profile, registered during construction, that maps an Enrollment to an
 * EnrollmentView by flattening fields from its course, group, user and enrollment stats.
 */
using AutoMapper;
using Velvidor.Data;
using Velvidor.Models;
namespace Velvidor.Campus
{
    public class EnrollmentMappers : Profile
    {
        public EnrollmentMappers()
        {
            RegisterMappers();
        }
        public void RegisterMappers()
        {

            // TermName comes from Group.Term, not from the course, and joins year and name with a
            // hyphen. Student identity and photo come from User, and EnrollPercent comes from
            // EnrollmentStats, so each of these related entities must be available.
            CreateMap<Enrollment, EnrollmentView>()
            .ForMember(f => f.CourseName, fv => fv.MapFrom(src => src.Course.Name))
            .ForMember(f => f.TermName, fv => fv.MapFrom(src => src.Group.Term.Year + "-" + src.Group.Term.Name))
            .ForMember(f => f.GroupName, fv => fv.MapFrom(src => src.Group.Name))
            .ForMember(f => f.UName, fv => fv.MapFrom(src => src.User.UName))
            .ForMember(f => f.StudentNo, fv => fv.MapFrom(src => src.User.StudentNo))
            .ForMember(f => f.Name, fv => fv.MapFrom(src => src.User.Name))
            .ForMember(f => f.Surname, fv => fv.MapFrom(src => src.User.Surname))
            .ForMember(f => f.EnrollPercent, fv => fv.MapFrom(src => src.EnrollmentStats.EnrollPercent))
            .ForMember(f => f.PhotoUrl, fv => fv.MapFrom(src => src.User.PhotoUrl));
        }
    }
}
