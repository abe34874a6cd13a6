using System;
using System.Linq;
using AutoMapper;
using Velvidor.Web;
using Velvidor.Data;
using Velvidor.Services.Announces;

namespace Velvidor.Services.Announces
{
    /// <summary>
    /// AutoMapper profile that flattens related course, group, user and unit names into the
    /// announcement view.
    /// </summary>
    public class AnnouncesProfiles : Profile
    {
        public AnnouncesProfiles()
        {
            CreateMap<Announce, AnnounceView>()
                .ForMember(f => f.CourseName, fv => fv.MapFrom(t => t.Course.Name))
                .ForMember(f => f.FilesCount, fv => fv.MapFrom(t => t.AnnounceFile2.Count))
                .ForMember(f => f.GroupName, fv => fv.MapFrom(t => t.Group.Name))
                .ForMember(f => f.User, fv => fv.MapFrom(t => t.User.Name))
                .ForMember(f => f.UnitName, fv => fv.MapFrom(t => t.Unit.UnitName));
            // A second map for the same type pair; with the same source and destination, this one
            // only sets FilesCount.
            CreateMap<Announce, AnnounceView>()
                .ForMember(f => f.FilesCount, fv => fv.MapFrom(t => t.AnnounceFile2.Count));
        }
    }
}
