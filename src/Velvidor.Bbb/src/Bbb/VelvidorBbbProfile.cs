using AutoMapper;

namespace Velvidor.Bbb
{
    /// <summary>
    /// Registers the mapping from ServerView to ServerDetails. Its members map by matching names;
    /// the metrics are filled by the caller.
    /// </summary>
    public class VelvidorBbbProfile : Profile
    {
        public VelvidorBbbProfile()
        {
            CreateMap<ServerView, ServerDetails>().ForMember(d => d.Metrics, o => o.Ignore());
        }
    }
}
