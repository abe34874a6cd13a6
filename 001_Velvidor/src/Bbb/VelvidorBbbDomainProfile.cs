using AutoMapper;

namespace Velvidor.Bbb;

public class VelvidorBbbDomainProfile : Profile
{
    public VelvidorBbbDomainProfile()
    {
        Record();
        ServerMetric();
    }

    public void Record()
    {
        CreateMap<Record, RecordView>();
        CreateMap<Record, RecordEdit>().ReverseMap();
    }
    public void ServerMetric()
    {
        // Both metric types map into one ServerMetric, so member names must match its property
        // names to be copied.
        CreateMap<MeetingMetrics, ServerMetric>().ReverseMap();
        CreateMap<RecordingMetrics, ServerMetric>().ReverseMap();
    }
}
