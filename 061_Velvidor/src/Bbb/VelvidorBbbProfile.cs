using AutoMapper;

namespace Velvidor.Bbb
{
    /// <summary>
    /// Registers the mapping from ServerView to ServerDetails. Its members map by matching names.
    /// </summary>
    public class VelvidorBbbProfile : Profile
    {
        public VelvidorBbbProfile()
        {
            CreateMap<ServerView, ServerDetails>();
        }
    }
}
