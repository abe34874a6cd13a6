/*
 * AutoMapper profile whose constructor registers the Record mappings to RecordView and RecordEdit,
 * then two-way mappings between ServerMetric and the two metric types. VelvidorBbbDomain adds it
 * with validation turned off.
 */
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
        CreateMap<Record, RecordView>()
            .ForMember(d => d.BbbVersion, o => o.MapFrom(s => s.Version))
            .ForMember(d => d.Metadata, o => o.MapFrom(s => s.Metadata == null ? null : System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(s.Metadata, (System.Text.Json.JsonSerializerOptions)null)));
        CreateMap<Record, RecordEdit>().ForMember(d => d.BbbVersion, o => o.MapFrom(s => s.Version)).ReverseMap();
    }
    public void ServerMetric()
    {
        CreateMap<MeetingMetrics, ServerMetric>().ReverseMap();
        CreateMap<RecordingMetrics, ServerMetric>().ReverseMap();
    }
}
