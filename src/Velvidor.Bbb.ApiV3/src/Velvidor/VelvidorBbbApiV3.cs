/*
 * Defines the root module, which depends on the HTTP API and V3 database modules, adds API default
 * services, then applies API defaults during initialization.
 */
using Microsoft.Extensions.Hosting;

namespace Velvidor;

[DependsOn(typeof(VelvidorBbbHttpApi))]
[DependsOn(typeof(VelvidorBbbDbV3))]
public class VelvidorBbbApiV3 : VelvidorModule
{
    public override string Name => "Velvidor.Bbb.ApiV3";

    public override void Services(ServiceContext context)
    {
        context.AddApiDefaults();
    }

    public override void OnInit(InitContext context)
    {
        context.UseApiDefaults("velvidor.blue");
    }
}
