/*
 * Configures how AutoMapper turns an Announce into an AnnounceView, flattening course, group, unit
 * and author names and counting AnnounceFile2 entries; AnnounceService uses it through ProjectTo.
 */
using System;
using System.Linq;
using AutoMapper;
using Velvidor.Web;
using Velvidor.Data;
using Velvidor.Services.Announces;

namespace Velvidor.Services.Announces
{
    public class AnnouncesProfiles : Profile
    {
        public AnnouncesProfiles()
        {
            // Members not listed here fall back to AutoMapper's matching by name.
            var announceMap = CreateMap<Announce, AnnounceView>()
                .ForMember(f => f.CourseName, fv => fv.MapFrom(t => t.Course.Name))
                .ForMember(f => f.FilesCount, fv => fv.MapFrom(t => t.AnnounceFile2.Count))
                .ForMember(f => f.GroupName, fv => fv.MapFrom(t => t.Group.Name))
                .ForMember(f => f.User, fv => fv.MapFrom(t => t.User.Name))
                .ForMember(f => f.UnitName, fv => fv.MapFrom(t => t.Unit.UnitName));
            // Further configuration of the same map for this type pair; this part
            // only sets FilesCount.
            announceMap
                .ForMember(f => f.FilesCount, fv => fv.MapFrom(t => t.AnnounceFile2.Count));
        }
    }
}
