/*
 * Registers AutoMapper maps from meeting and server metric entities to their view types;
 * MeetingDetails reuses the MeetingView configuration and adds an attendee list built from the
 * meeting's users.
 */
using AutoMapper;
namespace Velvidor.Bbb;

public class VelvidorBbbDbV3Profile : Profile
{
    public VelvidorBbbDbV3Profile()
    {
        MeetingMap();
        MetricMap();
    }
    public void MetricMap()
    {
        this.CreateMap<ServerMetric, ServerMetricView>();
    }
    public void MeetingMap()
    {
        this.CreateMap<Meeting, MeetingView>()
            .MeetingView();
        this.CreateMap<Meeting, MeetingDetails>()
            .MeetingView()
            .ForMember(des => des.Attendees, src =>
            {
                // Each user becomes an Attendee: a null Guest counts as a guest, a null Presenter
                // as not presenting, and a null ListenOnly as listen-only, while HasVideo is true
                // when the user has any camera row.
                src.MapFrom(x =>
                x.User.Select(t => new Attendee()
                {
                    FullName = t.Name,
                    UserId = t.UserId,
                    Role = t.Role,
                    ClientType = t.ClientType,
                    MeetingId = t.MeetingId,
                    IsGuest = t.Guest.HasValue ? t.Guest.Value : true,
                    IsPresenter = t.Presenter.HasValue ? t.Presenter.Value : false,
                    HasVideo = t.UserCamera != null ? t.UserCamera!.Any() : false,
                    IsListeningOnly = t.UserVoice.ListenOnly.HasValue ? t.UserVoice.ListenOnly.Value : true,
                }).ToList()
                );
            });
    }
}
