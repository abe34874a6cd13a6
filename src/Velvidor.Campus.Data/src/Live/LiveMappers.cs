/*
 * An AutoMapper profile that flattens a SessionStats row into an AuditView. Names and codes are
 * read through the session's Meeting and its Course, Faculty, Unit and Group. Audit fields come
 * from the optional SessionAudit. AuditView members not configured here, such as SessionId, map by
 * matching name.
 */
using AutoMapper;
using Velvidor.Data;
using Velvidor.Live.Models;

namespace Velvidor.Live
{
    /// <summary>The session audit rows (AuditView) that LiveService.AuditTable projects from SessionStats.</summary>
    public class LiveMappers : Profile
    {
        public LiveMappers()
        {
            // Audit tests SessionAudit for null explicitly, so a session without an audit maps to
            // false rather than failing. UDate is cast to DateTime? so that a missing audit can
            // map to null instead of a default date.
            CreateMap<SessionStats, AuditView>()
                .ForMember(f => f.FacultyName, fv => fv.MapFrom(src => src.Meeting.Course.Faculty.FacultyName))
                .ForMember(f => f.UnitName, fv => fv.MapFrom(src => src.Meeting.Course.Unit.UnitName))
                .ForMember(f => f.CourseCode, fv => fv.MapFrom(src => src.Meeting.Course.Code))
                .ForMember(f => f.CourseName, fv => fv.MapFrom(src => src.Meeting.Course.Name))
                .ForMember(f => f.GroupName, fv => fv.MapFrom(src => src.Meeting.Group.Name))
                .ForMember(f => f.Name, fv => fv.MapFrom(src => src.Meeting.Name))
                .ForMember(f => f.WeekStart, fv => fv.MapFrom(src => src.Meeting.WeekStart))
                .ForMember(f => f.StartDate, fv => fv.MapFrom(src => src.Meeting.StartDate))
                .ForMember(f => f.Audit, fv => fv.MapFrom(src => src.SessionAudit != null && src.SessionAudit.Audit))
                .ForMember(f => f.Confirm, fv => fv.MapFrom(src => src.SessionAudit.Confirm))
                .ForMember(f => f.UUName, fv => fv.MapFrom(src => src.SessionAudit.UUName))
                .ForMember(f => f.UDate, fv => fv.MapFrom(src => (DateTime?)src.SessionAudit.UDate));
        }
    }
}
