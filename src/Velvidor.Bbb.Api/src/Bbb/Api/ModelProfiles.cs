using AutoMapper;
using Velvidor.Bbb.ApiClient;

namespace Velvidor.Bbb.Api
{
    /// <summary>Maps of the API's models: server details from server info, and BBB's create reply to the API's meeting.</summary>
    public class ModelProfiles : Profile
    {
        public ModelProfiles()
        {
            CreateMap<ServerInfo, ServerDetails>();
            CreateMap<ApiClient.Meeting, Meeting>();
            CreateMap<MeetingCreate, ApiData<Meeting>>();
        }
    }
}
