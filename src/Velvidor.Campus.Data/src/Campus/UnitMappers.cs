/*
 * AutoMapper profile mapping Unit entities to UnitCore, with members matched only by name.
 */
using AutoMapper;
using Velvidor.Data;
using Velvidor.Models;

namespace Velvidor.Campus
{
    public class UnitMappers : Profile
    {
        public UnitMappers()
        {
            RegisterMappers();
        }

        public void RegisterMappers()
        {
            CreateMap<Unit, UnitCore>();
        }
    }
}
