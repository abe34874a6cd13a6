/*
 * An AutoMapper profile that declares maps from the Client, Menu and SubMenuItem entities to their
 * item view types.
 */
using AutoMapper;

namespace Velvidor.Data
{

    public class MenuProfiles : Profile
    {
        public MenuProfiles()
        {

            CreateMap<Client, Velvidor.ClientItem>();
            CreateMap<Menu, Velvidor.MenuItem>();
            CreateMap<Menu, Velvidor.MenuItem>();
            CreateMap<SubMenuItem, Velvidor.SMenuItemView>();
        }
    }

}
