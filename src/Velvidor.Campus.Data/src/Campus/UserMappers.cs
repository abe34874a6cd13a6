/*
 * AutoMapper profile mapping User entities to AccountIndex rows by matching member names.
 */
using AutoMapper;
using Velvidor.Data;
using Velvidor.Campus.ViewModels;
namespace Velvidor.Campus
{
    public class UserMappers : Profile
    {
        public UserMappers()
        {
            RegisterMappers();
        }

        public void RegisterMappers()
        {
            CreateMap<User, AccountIndex>();
        }
    }
}
