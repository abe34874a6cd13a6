/*
 * Registers AutoMapper maps that turn data entities (departments, units, courses, servers, rooms,
 * meetings, sessions and session logs) into the view models and API objects this management code
 * uses. It also adds one map that runs the other way, from a server-creation form to the server
 * entity. The constructor calls one helper per entity group, and each helper only adds CreateMap
 * entries to the profile. Most maps copy same-named members by AutoMapper's convention and use
 * ForMember to spell out values that come from a related entity, such as department, unit, course
 * or server names. Session-based maps also read counters from an optional stats record and fall
 * back to null or zero when it is absent.
 */
using AutoMapper;
using System.Linq;
using Velvidor.Live.Data.Entity;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Live.Models;

namespace Velvidor.Live.Manage.Models
{
    /// <summary>
    /// As a Profile subclass, these maps take effect once an AutoMapper configuration is built from
    /// this profile; after that, only the MapFrom and ConvertUsing lambdas run per mapping.
    /// </summary>
    public class BbbProfile : Profile
    {
        /// <summary>
        /// Each helper registers source and destination pairs that no other helper uses, so no map
        /// here replaces another and the order of these calls does not change the result.
        /// </summary>
        public BbbProfile()
        {
            Department();
            Unit();
            Course();
            Server();
            Room();
            Meeting();
            Session();
            Record();
        }

        public void Department()
        {
            // There is no ForMember here, so DepartmentView is filled entirely by AutoMapper's
            // name matching against Department.
            CreateMap<Department, DepartmentView>();
        }

        public void Unit()
        {
            CreateMap<Unit, UnitView>()
                .ForMember(f => f.DepartmentName, fv =>
                {
                    // The unit's own members copy by name, while DepartmentName is read from the
                    // parent Department rather than from a member of Unit.
                    fv.MapFrom(src => src.Department.DepartmentName);
                });
        }

        public void Course()
        {
            CreateMap<Course, CourseView>()
                .ForMember(f => f.DepartmentName, fv =>
                {
                    // Course rows show both ancestors: DepartmentName comes from the Department
                    // navigation and UnitName from the Unit navigation.
                    fv.MapFrom(src => src.Department.DepartmentName);
                })
                .ForMember(f => f.UnitName, fv =>
                {
                    fv.MapFrom(src => src.Unit.UnitName);
                });
        }

        /// <summary>
        /// Server maps cover the list row (ServerView), the details page, several name-matched
        /// screen models, the live-status map and the option lists for other modules. ServerView
        /// flattens tenant and company names and their sort orders, using Order from Tenant but
        /// OrderIndex from Company. The ServerLive map uses ConvertUsing, so AutoMapper skips
        /// member mapping and returns whatever the server's ServerLive navigation holds.
        /// </summary>
        public void Server()
        {
            // Index
            CreateMap<Server, ServerView>()
                .ForMember(f => f.Tenant, fv => fv.MapFrom(src => src.Tenant.Name))
                .ForMember(f => f.TenantOrder, fv => fv.MapFrom(src => src.Tenant.Order))
                .ForMember(f => f.Company, fv => fv.MapFrom(src => src.Company.CompanyName))
                .ForMember(f => f.CompanyOrder, fv => fv.MapFrom(src => src.Company.OrderIndex))
                .ForMember(f => f.Stats, fv => fv.MapFrom(src => src.ServerStats))
                .ForMember(f => f.Live, fv => fv.MapFrom(src => src.ServerLive))
                ;

            // Server Details
            CreateMap<Server, ServerDetailsVM>()
                .ForMember(f => f.Stats, fv => fv.MapFrom(src => src.ServerStats))
                .ForMember(f => f.Live, fv => fv.MapFrom(src => src.ServerLive));
            // These eight maps have no ForMember, so each target relies wholly on AutoMapper's
            // name matching against Server.
            CreateMap<Server, ServerEdit>();
            CreateMap<Server, ServerApi>();
            CreateMap<Server, ServerFiles>();
            CreateMap<Server, ServerCommands>();
            CreateMap<Server, ServerLogs>();
            CreateMap<Server, ServerReports>();
            CreateMap<Server, ServerApiMate>();
            CreateMap<Server, ServerStatsView>();
            // The hub's server list: each server's live row, as LiveService last wrote it.
            CreateMap<Server, ServerLive>().ConvertUsing(src => src.ServerLive);

            // 提供给 Session 模块的服务器选项
            // 提供给 Recording 模块的服务器选项
            CreateMap<Server, SessionServer>()
             .ForMember(f => f.ServerName, fv => fv.MapFrom(src => src.Name));
            // This has the same shape as SessionServer: Name becomes ServerName, and everything
            // else copies by name.
            CreateMap<Server, RecordingServer>()
            .ForMember(f => f.ServerName, fv => fv.MapFrom(src => src.Name));

            // This is the only map here that runs toward an entity: values from a ServerCreate
            // form are copied onto a Server by matching member names.
            CreateMap<ServerCreate, Server>();
        }

        public void Room()
        {
            // Index
            CreateMap<Room, RoomView>()
                .ForMember(f => f.DepartmentName, fv =>
                {
                    // Room list rows resolve four related names (department, unit, course and
                    // server), each read through its own navigation property.
                    fv.MapFrom(src => src.Department.DepartmentName);
                })
                .ForMember(f => f.UnitName, fv =>
                {
                    fv.MapFrom(src => src.Unit.UnitName);
                })
                .ForMember(f => f.CourseName, fv =>
                {
                    fv.MapFrom(src => src.Course.CourseName);
                })
                .ForMember(f => f.ServerName, fv =>
                {
                    fv.MapFrom(src => src.Server.Name);
                });
        }

        /// <summary>
        /// Meeting rows follow the Room pattern exactly, taking the same four names from the
        /// Meeting's navigations.
        /// </summary>
        public void Meeting()
        {
            // Index
            CreateMap<Meeting, MeetingView>()
                .ForMember(f => f.DepartmentName, fv =>
                {
                    fv.MapFrom(src => src.Department.DepartmentName);
                })
                .ForMember(f => f.UnitName, fv =>
                {
                    fv.MapFrom(src => src.Unit.UnitName);
                })
                .ForMember(f => f.CourseName, fv =>
                {
                    fv.MapFrom(src => src.Course.CourseName);
                })
                .ForMember(f => f.ServerName, fv =>
                {
                    fv.MapFrom(src => src.Server.Name);
                });
        }

        /// <summary>
        /// Every map in this method starts from Session, except the log map, which starts from
        /// SessionLog. In the view and details maps, each stats member is guarded with SessionStats
        /// == null. So a session with no stats record maps with null Moderators and zero for every
        /// count, for example ModeratorsCount 0 and ViewerCount 0.
        /// </summary>
        public void Session()
        {
            // 会话接口
            CreateMap<Session, SessionApi>()
              .ForMember(f => f.ServerUrl, fv =>
              {
                  // SessionApi carries both the server's Url and its Secret, taken through the
                  // Server navigation, so whoever receives this object gets the Secret along with
                  // the URL.
                  fv.MapFrom(src => src.Server.Url);
              })
              .ForMember(f => f.ServerSecret, fv =>
              {
                  fv.MapFrom(src => src.Server.Secret);
              });

            // Index
            CreateMap<Session, SessionView>()
                .ForMember(f => f.DepartmentName, fv =>
                {
                    fv.MapFrom(src => src.Department.DepartmentName);
                })
                .ForMember(f => f.UnitName, fv =>
                {
                    fv.MapFrom(src => src.Unit.UnitName);
                })
                .ForMember(f => f.CourseName, fv =>
                {
                    fv.MapFrom(src => src.Course.CourseName);
                })
                .ForMember(f => f.ServerName, fv =>
                {
                    fv.MapFrom(src => src.Server.Name);
                })
                .ForMember(f => f.ServerUrl, fv =>
                {
                    // ServerUrl sits next to ServerName in the list row. The members after it come
                    // from SessionStats, and CDate is taken from the stats' SDateStart rather than
                    // from any member of Session.
                    fv.MapFrom(src => src.Server.Url);
                })
                .ForMember(f => f.CDate, fv => fv.MapFrom(src => src.SessionStats == null ? null : src.SessionStats.SDateStart))
                .ForMember(f => f.Moderators, fv => fv.MapFrom(src => src.SessionStats == null ? null : src.SessionStats.Moderators))
                .ForMember(f => f.ModeratorsCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ModeratorsCount))
                .ForMember(f => f.ListenerCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ListenerCount))
                .ForMember(f => f.ViewerCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ViewerCount))
                .ForMember(f => f.CamCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.CamCount))
                .ForMember(f => f.ScreenCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ScreenCount))
                .ForMember(f => f.VoiceCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.VoiceCount))
                .ForMember(f => f.MessageCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.MessageCount))
                .ForMember(f => f.PollCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.PollCount))
                .ForMember(f => f.PresentationCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.PresentationCount))
                .ForMember(f => f.MediaCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.MediaCount));

            // 会话详情
            CreateMap<Session, SessionDetails>()
               .ForMember(f => f.DepartmentName, fv =>
               {
                   // SessionDetails uses the same names, server URL and guarded counters as
                   // SessionView, but it has no CDate mapping from SDateStart.
                   fv.MapFrom(src => src.Department.DepartmentName);
               })
                .ForMember(f => f.UnitName, fv =>
                {
                    fv.MapFrom(src => src.Unit.UnitName);
                })
                .ForMember(f => f.CourseName, fv =>
                {
                    fv.MapFrom(src => src.Course.CourseName);
                })
                .ForMember(f => f.ServerName, fv =>
                {
                    fv.MapFrom(src => src.Server.Name);
                })
                .ForMember(f => f.ServerUrl, fv =>
                {
                    fv.MapFrom(src => src.Server.Url);
                })
                .ForMember(f => f.Moderators, fv => fv.MapFrom(src => src.SessionStats == null ? null : src.SessionStats.Moderators))
                .ForMember(f => f.ModeratorsCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ModeratorsCount))
                .ForMember(f => f.ListenerCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ListenerCount))
                .ForMember(f => f.ViewerCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ViewerCount))
                .ForMember(f => f.CamCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.CamCount))
                .ForMember(f => f.ScreenCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ScreenCount))
                .ForMember(f => f.VoiceCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.VoiceCount))
                .ForMember(f => f.MessageCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.MessageCount))
                .ForMember(f => f.PollCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.PollCount))
                .ForMember(f => f.PresentationCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.PresentationCount))
                .ForMember(f => f.MediaCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.MediaCount));

            // 会话日志
            CreateMap<SessionLog, SessionLogView>()
                .ForMember(f => f.DepartmentName, fv =>
                {
                    // A log row reaches every related value through its Session, two navigations
                    // deep; for example, DepartmentName is read as
                    // log.Session.Department.DepartmentName.
                    fv.MapFrom(src => src.Session.Department.DepartmentName);
                })
                .ForMember(f => f.UnitName, fv =>
                {
                    fv.MapFrom(src => src.Session.Unit.UnitName);
                })
                .ForMember(f => f.CourseName, fv =>
                {
                    fv.MapFrom(src => src.Session.Course.CourseName);
                })
                .ForMember(f => f.ServerId, fv =>
                {
                    // ServerId is a plain value on Session, copied across so the log row carries
                    // the server's id next to its name.
                    fv.MapFrom(src => src.Session.ServerId);
                })
                .ForMember(f => f.ServerName, fv =>
                {
                    fv.MapFrom(src => src.Session.Server.Name);
                })
                .ForMember(f => f.SessionName, fv =>
                {
                    fv.MapFrom(src => src.Session.SessionName);
                });
        }

        /// <summary>
        /// All recording maps are built from Session rather than from a separate recording entity,
        /// and they differ mainly in which server values they take.
        /// </summary>
        public void Record()
        {
            // API
            CreateMap<Session, RecordPlay>()
               .ForMember(f => f.ServerUrl, fv =>
               {
                   // RecordPlay takes only the server URL from Server; no Secret is mapped for it.
                   fv.MapFrom(src => src.Server.Url);
               });

            // API
            CreateMap<Session, RecordApi>()
               .ForMember(f => f.ServerUrl, fv =>
               {
                   // Like SessionApi, RecordApi takes both the server URL and its Secret.
                   fv.MapFrom(src => src.Server.Url);
               })
                .ForMember(f => f.ServerSecret, fv =>
                {
                    fv.MapFrom(src => src.Server.Secret);
                });

            // API
            CreateMap<Session, RecordApiMate>()
               .ForMember(f => f.ServerUrl, fv =>
               {
                   // RecordApiMate is configured exactly like RecordApi; only the destination type
                   // differs.
                   fv.MapFrom(src => src.Server.Url);
               })
                .ForMember(f => f.ServerSecret, fv =>
                {
                    fv.MapFrom(src => src.Server.Secret);
                });

            // API
            CreateMap<Session, RecordCommands>()
                .ForMember(f => f.ServerUrl, fv =>
                {
                    // RecordCommands takes the server URL but not the Secret.
                    fv.MapFrom(src => src.Server.Url);
                });

            // Index
            CreateMap<Session, RecordDetails>()
                .ForMember(f => f.DepartmentName, fv =>
                {
                    // RecordDetails mirrors SessionDetails: four names, the server URL, and stats
                    // members that fall back to null Moderators and zero counts when SessionStats
                    // is missing.
                    fv.MapFrom(src => src.Department.DepartmentName);
                })
                .ForMember(f => f.UnitName, fv =>
                {
                    fv.MapFrom(src => src.Unit.UnitName);
                })
                .ForMember(f => f.CourseName, fv =>
                {
                    fv.MapFrom(src => src.Course.CourseName);
                })
                .ForMember(f => f.ServerName, fv =>
                {
                    fv.MapFrom(src => src.Server.Name);
                })
                .ForMember(f => f.ServerUrl, fv =>
                {
                    fv.MapFrom(src => src.Server.Url);
                })
                .ForMember(f => f.Moderators, fv => fv.MapFrom(src => src.SessionStats == null ? null : src.SessionStats.Moderators))
                .ForMember(f => f.ModeratorsCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ModeratorsCount))
                .ForMember(f => f.ListenerCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ListenerCount))
                .ForMember(f => f.ViewerCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ViewerCount))
                .ForMember(f => f.CamCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.CamCount))
                .ForMember(f => f.ScreenCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.ScreenCount))
                .ForMember(f => f.VoiceCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.VoiceCount))
                .ForMember(f => f.MessageCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.MessageCount))
                .ForMember(f => f.PollCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.PollCount))
                .ForMember(f => f.PresentationCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.PresentationCount))
                .ForMember(f => f.MediaCount, fv => fv.MapFrom(src => src.SessionStats == null ? 0 : src.SessionStats.MediaCount));
        }
    }
}
