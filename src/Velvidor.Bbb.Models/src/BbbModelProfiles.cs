/*
 * Registers one AutoMapper mapping, from ServerInfo to ServerDetails, matching members by name.
 */
using AutoMapper;

namespace Velvidor.Bbb
{
    public class BbbModelProfiles : Profile
    {
        public BbbModelProfiles()
        {
            this.CreateMap<ServerInfo, ServerDetails>();
        }
    }
}
