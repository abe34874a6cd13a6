/*
 * Registers this module with the host: it binds the options from configuration, adds the mapping
 * profile to the AutoMapper options and registers PathHelper as the one IPathHelper instance.
 * OnInit does nothing. The global usings at the top make System, the generic collections and LINQ
 * available to every file in the project.
 */
global using System;
global using System.Collections.Generic;
global using System.Linq;
using Velvidor.Bbb;
using Velvidor.AutoMapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor
{
    [DependsOn(typeof(VelvidorAutoMapper))]
    public class VelvidorBbb : VelvidorModule
    {
        public override string Name => "Velvidor.Bbb";
        public VelvidorBbb()
        {

        }

        public override void Services(ServiceContext context)
        {
            IConfiguration tempConfig = context.Services.GetConfiguration();
            // Binds VelvidorBbbOptions from the configuration section of the same name.
            Configure<VelvidorBbbOptions>(tempConfig.GetSection("VelvidorBbbOptions"));
            Configure<VelvidorAutoMapperOptions>(o =>
            {
                o.AddProfile<VelvidorBbbProfile>();
            });
            // As a singleton, PathHelper reads the options and computes its paths only once, when
            // it is first resolved.
            context.Services.AddSingleton<IPathHelper, PathHelper>();
        }

        public override void OnInit(InitContext context)
        {

        }

    }
}
